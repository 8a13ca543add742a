using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.GeForceNOW;

/// <summary>
/// This is a basic representation of an entry in the NVIDIA catalog.
/// </summary>
public partial class GeForceNOWGame : ZendaviaPresentationObject
{
    /// <summary>
    /// Generated observable properties let favorite and hidden toggles refresh bound views
    /// directly.
    /// </summary>
    [ObservableProperty]
    private long id;
    [ObservableProperty]
    private string name = string.Empty;
    /// <summary>
    /// Not initialized, so it stays null until set.
    /// </summary>
    [ObservableProperty]
    private string cover;
    [ObservableProperty]
    private bool favorite;
    [ObservableProperty]
    private bool hidden;
    [ObservableProperty]
    private string externalId = string.Empty;
}
