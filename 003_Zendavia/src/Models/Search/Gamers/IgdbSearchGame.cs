/*
 * Holds one game search result's name, cover and link as observable properties, so a bound view
 * refreshes when any of them changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Search.Gamers;

public partial class IgdbSearchGame : ZendaviaPresentationObject
{
    #region Properties

    [ObservableProperty]
    public partial string? Name { get; set; }

    [ObservableProperty]
    public partial string? Cover { get; set; }

    [ObservableProperty]
    public partial string? Url { get; set; }
    #endregion
}
