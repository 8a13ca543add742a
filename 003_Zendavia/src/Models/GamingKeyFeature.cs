/*
 * Pairs a key feature's numeric id with its display name, both raising change notifications when
 * set.
 */
using System.CodeDom.Compiler;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
/// Describes a Gaming Key Feature
/// </summary>
public partial class GamingKeyFeature: 
    ZendaviaPresentationObject
{
    [ObservableProperty]
    public partial long Id { get; set; }

    /// <summary>
    /// Starts empty, not null.
    /// </summary>
    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;
}
