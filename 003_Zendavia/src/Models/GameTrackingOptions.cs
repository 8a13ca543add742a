using System.CodeDom.Compiler;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
/// Object used to correctly inform user about current tracking status
/// </summary>
public partial class GameTrackingOptions(): 
    ZendaviaPresentationObject
{
    /// <summary>
    /// Whether the <see cref="GamePreview"/> has been wishlisted.
    /// </summary>
    [ObservableProperty]
    public partial bool Wishlisted { get; set; } = false;

    /// <summary>
    /// Whether the <see cref="GamePreview"/> has been bookmarked.
    /// </summary>
    [ObservableProperty]
    public partial bool Bookmarked { get; set; } = false;
}
