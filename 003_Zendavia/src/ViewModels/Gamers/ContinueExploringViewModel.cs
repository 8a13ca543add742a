/*
 * Drives a carousel of games the account recently explored, with a current item and its wrapping
 * previous and next neighbours. Refresh loads the history and attaches each entry's library game.
 * If fewer than five entries come back, it pads the list with backfill items. It then resets the
 * position to the first item. CollectionIndex and Filter.PageNumber track the same position,
 * 0-based and 1-based. The select commands set both, and the filter's PageChanged handler feeds
 * page changes back into the index. Commands on the current item launch it, open its details,
 * toggle a favourite or delete it from the history, and reload afterwards where the list changes.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Models.Abstractions;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Backfills;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Data.Constants;

namespace Zendavia.ViewModels.Gamers;

public partial class ContinueExploringViewModel : ZendaviaViewModel
{
    private readonly IGameService _gameService;
    private readonly ILibraryStore _libraryStore;
    private readonly ISharedGameLauncherService _gameLauncherService;
    private readonly IGameBackfillStore _gameBackfillStore;
    private readonly IAccountProductHistoryService _productHistoryService;
    private readonly INavigationService _navigation;

    /// <summary>
    /// Set to true only at the end of a successful Refresh.
    /// </summary>
    public bool Initialized = false;

    [ObservableProperty]
    private ObservableCollection<AccountProductHistoryGame> games = [];

    /// <summary>
    /// A page size of 1 makes each page one carousel item, so TotalPages equals Games.Count and a
    /// page number maps to index PageNumber - 1.
    /// </summary>
    [ObservableProperty]
    private PaginationFilter filter = new()
    {
        PageSize = 1,
        PageNumber = 1
    };

    /// <summary>
    /// Starts at -1, so Main is null until Refresh sets it to 0. Each change re-raises every
    /// derived carousel property listed here.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PreviousIndex), nameof(NextIndex),
       nameof(Main), nameof(Previous), nameof(Next), nameof(ButtonsVisible),
       nameof(MainGameId), nameof(PreviousGameId), nameof(NextGameId))]
    private int collectionIndex = -1;

    [ObservableProperty]
    private bool moreOptionsVisible;

    public ContinueExploringViewModel(
        ViewModelDeps deps,
        IGameService gameService,
        [FromKeyedServices(LibraryType.General)] ILibraryStore libraryStore,
        ISharedGameLauncherService gameLauncherService,
        IGameBackfillStore gameBackfillStore,
        IAccountProductHistoryService productHistoryService,
        INavigationService navigation)
        : base(deps)
    {
        _gameService = gameService;
        _libraryStore = libraryStore;
        _gameLauncherService = gameLauncherService;
        _gameBackfillStore = gameBackfillStore;
        _productHistoryService = productHistoryService;
        _navigation = navigation;

        // Converts the 1-based page back to an index. The comparison skips a redundant set when
        // SelectNext or SelectPrevious already moved the index. Any page change also closes the
        // options menu.
        Filter.PageChanged += (value) =>
        {
            if (value - 1 != CollectionIndex)
            {
                CollectionIndex = value - 1;
            }
            MoreOptionsVisible = false;
        };
    }

    public async Task Refresh()
    {
        try
        {
            var results = await _gameService.GetAllContinueExploring();

            foreach (var game in results)
            {
                // Links each history entry to the library's copy of the game, if any, so
                // MainGameId and Play can prefer the library id and its default source.
                game.InventoryGame = _libraryStore.GetGameById(game.Id);
            }

            // Collection and property updates happen on the main thread because the view binds to
            // them.
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                Games = [.. results];

                if (Games.Count < 5)
                {
                    AddBackfillItems();
                }

                CollectionIndex = 0;
                // Raised explicitly because the generated setter only notifies when the value
                // changes, and the index may already have been 0 before the reload.
                OnPropertyChanged(nameof(CollectionIndex));
                Filter.PageNumber = CollectionIndex + 1;
                Filter.TotalPages = Games.Count;
                MoreOptionsVisible = false;
                Initialized = true;

                // Games was replaced, so the carousel items can differ even when the index is the
                // same. This re-raises them.
                NotifyCarouselProperties();
            });
        }
        catch (Exception) { }
    }

    private void NotifyCarouselProperties()
    {
        OnPropertyChanged(nameof(Main));
        OnPropertyChanged(nameof(Previous));
        OnPropertyChanged(nameof(Next));
        OnPropertyChanged(nameof(MainGameId));
        OnPropertyChanged(nameof(PreviousGameId));
        OnPropertyChanged(nameof(NextGameId));
        OnPropertyChanged(nameof(ButtonsVisible));
    }

    /// <summary>
    /// Wraps around both ends. With 3 games and index 0, previous is (0 - 1 + 3) % 3 = 2 and next
    /// is (0 + 1 + 3) % 3 = 1. With an empty list both are -1.
    /// </summary>
    public int PreviousIndex =>
        Games.Count > 0 ? (CollectionIndex - 1 + Games.Count) % Games.Count : -1;

    public int NextIndex =>
        Games.Count > 0 ? (CollectionIndex + 1 + Games.Count) % Games.Count : -1;

    public AccountProductHistoryGame? Main =>
        CollectionIndex < Games.Count && CollectionIndex >= 0
            ? Games[CollectionIndex]
            : null;

    public AccountProductHistoryGame? Previous =>
        PreviousIndex < Games.Count && PreviousIndex >= 0
            ? Games[PreviousIndex]
            : null;

    public AccountProductHistoryGame? Next =>
        NextIndex < Games.Count && NextIndex >= 0
            ? Games[NextIndex]
            : null;

    /// <summary>
    /// Buttons only show for a current item with a positive Id.
    /// </summary>
    public bool ButtonsVisible => Main != null && Main.Id > 0;

    /// <summary>
    /// Prefers the library game's id and falls back to the history entry's own id when no library
    /// game was attached.
    /// </summary>
    public long? MainGameId => Main?.InventoryGame?.Id ?? Main?.Id;
    public long? PreviousGameId => Previous?.InventoryGame?.Id ?? Previous?.Id;
    public long? NextGameId => Next?.InventoryGame?.Id ?? Next?.Id;

    [RelayCommand]
    private async Task Play()
    {
        if (Games[CollectionIndex] is null) return;
        // Without a library copy or default source there is nothing to launch, so the details page
        // opens instead.
        if (Games[CollectionIndex].InventoryGame?.DefaultSource is null)
        {
            await NavigateToGameDetailsPage(Games[CollectionIndex]);
            return;
        }

        var source = Games[CollectionIndex].InventoryGame?.DefaultSource;
        if (source != null)
            await _gameLauncherService.LaunchGameOrOpenStore(source);

        // Reloads afterwards, which also puts the carousel back on its first item.
        await Refresh();
    }

    [RelayCommand]
    private async Task NavigateToGameDetailsPage(INavigableGame game)
    {
        if (game == null) return;

        // Passes the game's id and its rating, or a new empty rating when it has none, as
        // navigation parameters.
        await _navigation.GoToPageAsync(
            WindowIdentifiers.Main,
            "GameDetailsPage",
            NavigationPageName.GameDetails,
            true,
            new()
            {
                { "GameId", game.Id },
                { "Rating", game.Rating ?? new() }
            });
    }

    [RelayCommand]
    private async Task ToggleFavorite(InventoryGame game)
    {
        if (game is not null)
            await _libraryStore.ToggleGameMetadataBoolean(game.Id!, GameMetadataBoolean.Favorite);
    }

    [RelayCommand]
    private void ToggleMoreOptions()
    {
        MoreOptionsVisible = !MoreOptionsVisible;
    }

    [RelayCommand]
    private void SelectPrevious()
    {
        if (Games.Count == 0) return;
        // Moving back from index 0 with 4 games gives (0 - 1 + 4) % 4 = 3, the last item.
        // PageNumber then becomes 4.
        CollectionIndex = (CollectionIndex - 1 + Games.Count) % Games.Count;
        Filter.PageNumber = CollectionIndex + 1;
        MoreOptionsVisible = false;
    }

    [RelayCommand]
    private void SelectNext()
    {
        if (Games.Count == 0) return;
        CollectionIndex = (CollectionIndex + 1 + Games.Count) % Games.Count;
        Filter.PageNumber = CollectionIndex + 1;
        MoreOptionsVisible = false;
    }

    [RelayCommand]
    private async Task DeleteHistory(AccountProductHistoryGame game)
    {
        // The local list only changes when the service reports that the delete succeeded. Refresh
        // then reloads from the service and resets the position.
        if (await _productHistoryService.Delete(game.Id))
        {
            var itemToRemove = Games.FirstOrDefault(x => x.Id == game.Id);
            if (itemToRemove != null)
            {
                Games.Remove(itemToRemove);
                await Refresh();
            }
        }
    }

    private void AddBackfillItems()
    {
        // Requests 6 random unique backfill entries and turns them into history items with an
        // empty name, appended after the real history.
        var backfillGames = _gameBackfillStore.GetRandomUnique(6)
            .Select(backfill => new AccountProductHistoryGame
            {
                Id = backfill.Id,
                Name = "",
                BackgroundTitleCard = backfill.BackgroundTitleCard,
                Cover = backfill.Cover
            })
            .ToList();

        foreach (var backfillGame in backfillGames)
        {
            Games.Add(backfillGame);
        }
    }
}
