/*
 * Bindable game entry for search results implementing INavigableGame, with generated observable
 * properties, so bound views update when values change.
 */
using Zendavia.Mvvm;
using Zendavia.Shared.Domain;
using Zendavia.Models.Abstractions;

using CommunityToolkit.Mvvm.ComponentModel;  
using CommunityToolkit.Mvvm.Input;

namespace Zendavia.Models.Search.Gamers;

public partial class SearchGame : ZendaviaPresentationObject, INavigableGame
{
    [ObservableProperty]
    public partial long Id { get; set; }

    [ObservableProperty]
    public partial string? Cover { get; set; }

    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;
    /// <summary>
    /// Name and Description start empty, unlike the optional Cover, so bindings get a non-null
    /// string before they are assigned.
    /// </summary>
    [ObservableProperty]
    public partial string Description { get; set; } = string.Empty;

    [ObservableProperty]
    public partial long PublisherId { get; set; }
    [ObservableProperty]
    public partial ParentalRating Rating { get; set; }
}
