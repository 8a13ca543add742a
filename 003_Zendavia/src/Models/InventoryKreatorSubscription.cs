/*
 * Keeps one kreator subscription's ids, favorite flag and timestamps as properties that raise
 * change notifications when assigned, for binding in views.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
/// Abstracts a kreator subscription for use in Zendavia
/// </summary>
public partial class InventoryKreatorSubscription: 
    ZendaviaPresentationObject
{
    [ObservableProperty]
    public partial long Id { get; set; }

    [ObservableProperty]
    public partial long TierId { get; set; }

    [ObservableProperty]
    public partial long KreatorId { get; set; }

    [ObservableProperty]
    public partial bool Favorited { get; set; }

    /// <summary>
    /// Holds DateTime.MinValue until set, as do CreatedAt and UpdatedAt.
    /// </summary>
    [ObservableProperty]
    public partial DateTime ExpiryDate { get; set; }

    [ObservableProperty]
    public partial DateTime CreatedAt { get; set; }

    [ObservableProperty]
    public partial DateTime UpdatedAt { get; set; }
}
