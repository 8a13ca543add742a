/*
 * Bindable quick-search game result implementing INavigableGame, with each property generated by
 * CommunityToolkit.Mvvm to raise change notifications when a new value is assigned.
 */
using Zendavia.Mvvm;
using Zendavia.Shared.Domain;
using Zendavia.Models.Abstractions;

using CommunityToolkit.Mvvm.ComponentModel;  
using CommunityToolkit.Mvvm.Input;

namespace Zendavia.Models.Search.Gamers;

public partial class QuickSearch : ZendaviaPresentationObject, INavigableGame
{
    [ObservableProperty]
    public partial long Id { get; set; }

    [ObservableProperty]
    public partial string? Description { get; set; }
    [ObservableProperty]
    public partial string? BackgroundTitleCard { get; set; }
    [ObservableProperty]
    public partial ParentalRating Rating { get; set; }

    /// <summary>
    /// Initialized to empty, so Name is never null at construction.
    /// </summary>
    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;
}
