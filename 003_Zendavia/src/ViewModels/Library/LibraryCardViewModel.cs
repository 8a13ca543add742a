/*
 * Wraps one InventoryGame as a bindable library card: it exposes the game's fields as read-only
 * accessors, tracks hover and source-selector UI state, and turns user actions into library store
 * writes, launches, navigation or messages. The relay built in the constructor re-raises model
 * property changes so these accessors refresh when the game changes. The relay is released in
 * Dispose.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Analytics;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Models;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Stores;
using Zendavia.Mvvm;

namespace Zendavia.ViewModels.Library;

public partial class LibraryCardViewModel : ZendaviaViewModel
{
    private readonly InventoryGame _game;
    private readonly ILibraryStore _libraryStore;
    private readonly ISharedGameLauncherService _gameLauncherService;
    private readonly LibraryType _libraryType;
    private readonly INavigationService _navigation;
    /// <summary>
    /// Invoked when navigation runs rather than at construction, so the window id is read at the
    /// moment the command executes.
    /// </summary>
    private readonly Func<long> _windowIdentifier;
    private readonly ModelNotificationRelay _relay;

    public LibraryCardViewModel(
        ViewModelDeps deps,
        InventoryGame game,
        ILibraryStore libraryStore,
        ISharedGameLauncherService gameLauncherService,
        LibraryType libraryType,
        INavigationService navigation,
        Func<long> windowIdentifier) : base(deps)
    {
        _game = game;
        _libraryStore = libraryStore;
        _gameLauncherService = gameLauncherService;
        _libraryType = libraryType;
        _navigation = navigation;
        _windowIdentifier = windowIdentifier;

        // Forward INPC from the wrapped model to LibraryCard's derived accessors.
        // Each backing-model prop lists the accessors it drives.
        _relay = new ModelNotificationRelay(
            _game,
            OnPropertyChanged,
            new (string, string[])[]
            {
                (nameof(Cover), new[] { nameof(InventoryGame.Cover) }),
                (nameof(Rating), new[] { nameof(InventoryGame.Rating) }),
                (nameof(Hidden), new[] { nameof(InventoryGame.Hidden) }),
                (nameof(Favorite), new[] { nameof(InventoryGame.Favorite) }),
                (nameof(DefaultSource), new[] { nameof(InventoryGame.DefaultSource) }),
                (nameof(Sources), new[] { nameof(InventoryGame.Sources), nameof(GeForceNowSource), nameof(GeForceNowExternalId) }),
            });
    }

    [ObservableProperty]
    private bool _filtered;
    /// <summary>
    /// ShowSourceSelector depends on this flag and on SourceSelectorRequested, so a change to
    /// either one also raises ShowSourceSelector.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ShowSourceSelector))]
    private bool _isHovered;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ShowSourceSelector))]
    private bool _sourceSelectorRequested = false;

    [ObservableProperty]
    private bool _allowFavorite = true;

    [ObservableProperty]
    private bool _allowHidden = true;

    public long Id => _game.Id;
    public string Cover => _game.Cover ?? string.Empty;
    public ParentalRating Rating => _game.Rating;
    public bool Hidden => _game.Hidden;
    public bool Favorite => _game.Favorite;

    public bool IsFor(InventoryGame game)
    {
        // Compares by reference, not by Id: a separate InventoryGame instance with the same Id
        // does not match this card.
        return ReferenceEquals(_game, game);
    }

    public InventoryGameSource? DefaultSource => _game.DefaultSource;
    public ObservableCollection<InventoryGameSource> Sources => _game.Sources;
    /// <summary>
    /// Scans Sources on every read and yields null when no source has that internal name; the relay
    /// raises this accessor whenever Sources changes.
    /// </summary>
    public InventoryGameSource? GeForceNowSource => _game.Sources.FirstOrDefault(s => s.InternalName == "GeForceNOW");
    public string? GeForceNowExternalId => GeForceNowSource?.ExternalId;
    public bool ShowSourceSelector => IsHovered && SourceSelectorRequested;

    [RelayCommand]
    private void ToggleFavorite()
    {
        _libraryStore.ToggleGameMetadataBoolean(_game.Id, GameMetadataBoolean.Favorite);
        // Sent only after the store toggle, so listeners handling the message for this game id and
        // library type see the updated flag.
        Deps.Messenger.Send(new InventoryGameHasChangedMessage(_game.Id, _libraryType));
    }

    [RelayCommand]
    private void ToggleHidden()
    {
        _libraryStore.ToggleGameMetadataBoolean(_game.Id, GameMetadataBoolean.Hidden);
        Deps.Messenger.Send(new InventoryGameHasChangedMessage(_game.Id, _libraryType));
    }

    [RelayCommand]
    private async Task LaunchGame(InventoryGameSource? source)
    {
        // A null source makes the command a no-op, so OpenGeForceNow does nothing for a game
        // without a GeForceNOW source.
        if (source == null) 
            return;

        await _gameLauncherService.LaunchGameOrOpenStore(source);
    }

    [RelayCommand]
    private Task SetAsDefaultSource(InventoryGameSource source)
    {
        return _libraryStore.SetDefaultSourceAsync(_game.Id, source);
    }

    [RelayCommand]
    private async Task NavigateToGameDetails()
    {
        // Passes the game id and rating as page parameters; a null rating is replaced by a new
        // ParentalRating, so the dictionary never holds a null value.
        await _navigation.GoToPageAsync(
            _windowIdentifier(),
            "GameDetailsPage",
            NavigationPageName.GameDetails,
            true,
            new Dictionary<string, object>
            {
                { "GameId", _game.Id },
                { "Rating", _game.Rating ?? new ParentalRating() },
            });
    }

    [RelayCommand]
    private async Task OpenGeForceNow()
    {
        await LaunchGame(GeForceNowSource);
    }

    [RelayCommand]
    private void ToggleSourceSelectorRequest()
    {
        this.SourceSelectorRequested = !this.SourceSelectorRequested;
    }

    [RelayCommand]
    private void HandleHover()
    {
        this.IsHovered = true;      
    }

    [RelayCommand]
    private void HandleUnhover()
    {
        this.IsHovered = false;
        // Clearing the request on unhover means the selector stays closed on the next hover until
        // it is requested again.
        this.SourceSelectorRequested = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The relay is released only on an explicit dispose and before the base class is
            // disposed.
            _relay.Dispose();
        }

        base.Dispose(disposing);
    }
}
