/*
 * Wraps one game of a kollection for display. Almost every value is read straight from the shared
 * KollectionGame model, and IsPreviewEnabled, IsActive and InventoryGame are written back to it. A
 * relay built in the constructor forwards the model's changes to those three as change
 * notifications on this view model, so bindings stay current without copying state. Commands open
 * the game's details or discovery page with its Id, or toggle muting through the playback service.
 * Disposing releases the relay.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Analytics;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Models;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Kollections;
using Zendavia.Mvvm;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shells.Kollection;
using Zendavia.StateManagement;
using Microsoft.Maui.Controls;

using Zendavia.ViewModels.Gamers;
using Zendavia.Data.Constants;

namespace Zendavia.ViewModels.Kollections;

public partial class DetailedKollectionGameViewModel : ZendaviaViewModel
{
    private readonly KollectionGame _game;
    private readonly IMediaPlaybackService _mediaPlaybackService;
    private readonly INavigationService _navigation;
    private readonly ModelNotificationRelay _relay;

    public DetailedKollectionGameViewModel(
        ViewModelDeps deps,
        KollectionGame game,
        IMediaPlaybackService mediaPlaybackService,
        INavigationService navigation
    )
        : base(deps)
    {
        _game = game;
        _mediaPlaybackService = mediaPlaybackService;
        _navigation = navigation;

        // Each pair maps a model property name to the view-model property names announced through
        // OnPropertyChanged. IsActive also lists ActiveMedia because ActiveMedia is computed from
        // IsActive and would otherwise keep showing the old image.
        _relay = new(
            _game,
            OnPropertyChanged,
            [
                (
                    nameof(KollectionGame.IsPreviewEnabled),
                    [nameof(IsPreviewEnabled)]
                ),
                (nameof(KollectionGame.IsActive), [
                    nameof(IsActive),
                    nameof(ActiveMedia),
                ]),
                (nameof(KollectionGame.InventoryGame), [nameof(InventoryGame)]),
            ]
        );
    }

    public long Id => _game.Id;

    /// <summary> Whether the game's pane is open; the home page closes it when the game becomes the active one. </summary>
    [ObservableProperty]
    private bool isPaneOpened;

    /// <summary> The game's place in the list the home page last showed it in. </summary>
    [ObservableProperty]
    private int collectionIndex;
    public long SortOrder => _game.SortOrder;

    // Identity
    public string Name => _game.Name;

    // Icons / backgrounds
    public string Icon => _game.Icon;
    public bool HasIcon => _game.HasIcon;
    /// <summary>
    /// Null when Icon is null, empty or whitespace. Otherwise Icon must parse as an absolute URI,
    /// because the Uri constructor throws on a relative or malformed string.
    /// </summary>
    public ImageSource? IconSource =>
        !string.IsNullOrWhiteSpace(_game.Icon)
            ? ImageSource.FromUri(new(_game.Icon))
            : null;

    public string Background => _game.Background;
    /// <summary>
    /// Same rule as IconSource, applied to Background.
    /// </summary>
    public ImageSource? BackgroundSource =>
        !string.IsNullOrWhiteSpace(_game.Background)
            ? ImageSource.FromUri(new(_game.Background))
            : null;

    public string BackgroundTitleCard => _game.BackgroundTitleCard;
    public string BackgroundOrFallback => _game.BackgroundOrFallback;
    public string Cover => _game.Cover;

    public string Description => _game.Description;
    public ParentalRating Rating => _game.Rating;

    // Collections — expose underlying collections directly
    public ObservableCollection<InventoryGameSource> Sources => _game.Sources;
    public ObservableCollection<GameLinkDto> Links => _game.Links;
    public ObservableCollection<Developer> Developers => _game.Developers;
    public ObservableCollection<GameMedium> Media => _game.Media;
    public ObservableCollection<GameMedium> Videos => _game.Videos;

    /// <summary>
    /// Each read builds a new collection with the Media items first and then the Videos. For
    /// example, 3 images and 2 videos give 5 entries, with the videos at indexes 3 and 4. Changes
    /// to the result never reach the model.
    /// </summary>
    public ObservableCollection<GameMedium> AllMedia
    {
        get
        {
            var all = new ObservableCollection<GameMedium>();
            foreach (var m in _game.Media)
                all.Add(m);
            foreach (var v in _game.Videos)
                all.Add(v);
            return all;
        }
    }

    /// <summary>
    /// Name of the first developer, or null when the game lists none.
    /// </summary>
    public string? Info => _game.Developers.FirstOrDefault()?.Name;

    /// <summary>
    /// True when any link's Type equals this fixed string exactly; string equality here is ordinal
    /// and case-sensitive.
    /// </summary>
    public bool HasQuarorioLink =>
        _game.Links.Any(a => a.Type == "GreenManGaming");

    // Preview control (pass-through to model)
    public bool IsPreviewEnabled
    {
        get => _game.IsPreviewEnabled;
        set => _game.IsPreviewEnabled = value;
    }

    public bool IsActive
    {
        get => _game.IsActive;
        set => _game.IsActive = value;
    }

    /// <summary>
    /// Title-card background while the game is active, cover art otherwise.
    /// </summary>
    public string? ActiveMedia => IsActive ? _game.BackgroundTitleCard : _game.Cover;

    // Inventory switching
    public InventoryGame? InventoryGame
    {
        get => _game.InventoryGame;
        set => _game.InventoryGame = value;
    }

    [RelayCommand]
    private async Task NavigateToGameDetails()
    {
        // Passes the game Id and its rating. A null Rating is replaced by a new ParentalRating, so
        // the page always receives a value.
        await _navigation.GoToPageAsync(
            WindowIdentifiers.Main,
            "GameDetailsPage",
            NavigationPageName.GameDetails,
            true,
            new()
            {
                { nameof(GameDetailsViewModel.GameId), Id },
                { "Rating", Rating ?? new() },
            },
            true
        );
    }

    [RelayCommand]
    private async Task NavigateToDiscovery()
    {
        await _navigation.GoToPageAsync(
            WindowIdentifiers.Main,
            "DiscoverPage",
            NavigationPageName.DiscoverMore,
            true,
            new() { { nameof(DiscoverViewModel.GameId), (Id) } },
            false
        );
    }

    [RelayCommand]
    private async Task ToggleMute()
    {
        await _mediaPlaybackService.ToggleMuteAsync();
    }

    protected override void Dispose(bool disposing)
    {
        // The relay is released only on explicit disposal; the base call runs in both cases.
        if (disposing)
            _relay.Dispose();
        base.Dispose(disposing);
    }
}
