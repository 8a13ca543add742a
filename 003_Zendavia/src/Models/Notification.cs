/*
 * Notification data held in plain auto-properties, which raise no change events themselves, unlike
 * the generated properties of the other models.
 */
using System;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public class Notification : ZendaviaPresentationObject
{
    public Guid Id
    {
        get; set;
    }
    public Guid TargetProfileId
    {
        get; set;
    }
    /// <summary>
    /// Nullable, so a notification may have no source profile; SourceDisplayName is likewise
    /// optional.
    /// </summary>
    public Guid? SourceProfileId
    {
        get; set;
    }
    public string? SourceDisplayName
    {
        get; set;
    }
    public string? Message
    {
        get; set;
    }
    public bool Viewed
    {
        get; set;
    }
    public DateTimeOffset CreatedAt
    {
        get; set;
    }
}
