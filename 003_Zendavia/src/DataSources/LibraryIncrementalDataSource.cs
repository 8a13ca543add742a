using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zendavia.Filtering;
using Zendavia.Services.Accounts;
using Zendavia.Shared.Enums;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Stores;
using Zendavia.Utilities.Virtualization;
using Zendavia.ViewModels.Library;

namespace Zendavia.DataSources;

/// <summary>
/// Pages the user's library through the current filter, favourites first then name, reusing one
/// cached card view model per game id.
/// </summary>
public class LibraryIncrementalDataSource
    : IncrementalDataSource<LibraryCardViewModel>, IDisposable
{
    private readonly LibraryType _libraryType;

    private LibraryFilter _libraryFilter;
    private readonly ILibraryStore _libraryStore;
    private readonly ILibraryCardViewModelFactory _libraryCardViewModelFactory;
    private readonly Func<long> _windowIdentifier;

    /// <summary>
    /// Keyed by game id; an entry is replaced and disposed when it no longer matches the current
    /// game data.
    /// </summary>
    readonly Dictionary<long, LibraryCardViewModel> _libraryCardViewModelCache = [];
    private readonly Lock _cacheLock = new();
    private readonly Lock _filterLock = new();
    /// <summary>
    /// Reads and writes go through _filterLock, because store events and page loads can run on
    /// different threads.
    /// </summary>
    private HashSet<InventoryGame> _filteredGames;

    /// <summary>
    /// Initializes a new instance of the <see cref="LibraryIncrementalDataSource"/> class with the specified library
    /// type and dependencies.
    /// </summary>
    /// <remarks>The data source automatically subscribes to library and game update events to ensure the view model
    /// reflects current data. Dispose the instance when it is no longer needed to avoid memory leaks caused by event
    /// subscriptions.</remarks>
    /// <param name="libraryType">The type of library to display. Passed to the card view models created by this data source.</param>
    /// <param name="libraryStore">The data store that provides access to the underlying library for filtering and retrieving items.</param>
    /// <param name="libraryCardViewModelFactory">A factory used to create view models for individual library cards as needed during data loading.</param>
    /// <param name="windowIdentifier">A function that returns an unique identifier for the window to own the inventory game image dialog.</param>
    public LibraryIncrementalDataSource(
        LibraryType libraryType,
        ILibraryStore libraryStore,
        ILibraryCardViewModelFactory libraryCardViewModelFactory,
        Func<long> windowIdentifier,
        IncrementalDataSourceOptions<LibraryCardViewModel> options)
        : base(options)
    {
        _libraryType = libraryType;
        _libraryStore = libraryStore;
        _libraryCardViewModelFactory = libraryCardViewModelFactory;
        _windowIdentifier = windowIdentifier;

        _libraryFilter = new LibraryFilter();
        _filteredGames = [];
        
        _libraryStore.LibraryLoaded += OnLibraryLoaded;
        _libraryStore.GameUpdated += OnGameUpdated;
    }

    private void OnLibraryLoaded(object? sender, EventArgs e)
    {
        using (_filterLock.EnterScope())
        {
            _filteredGames = [.. _libraryFilter.GetFilteredGames(_libraryStore.Games)];
        }

        // Reset runs after the lock is released so reloading pages do not wait on the filter lock
        // held here.
        Reset();
    }


    private void OnGameUpdated(object? sender, long gameId)
    {
        // Updates this game's filter membership first, so the reset reloads pages that already
        // include or exclude it.
        ReevaluateInventoryGame(gameId);

        // Something about one of your games changed (heart state, image, etc.). The
        // next visible range will refetch from this data source and recreate just the
        // stale cards.
        Reset();
    }

    /// <summary>
    /// Called when <see cref="LibraryStore"/> library filter updates.
    /// </summary>
    public void SetFilter(LibraryFilter filter)
    {
        using (_filterLock.EnterScope())
        {
            _libraryFilter = filter;
            _filteredGames = [.. _libraryFilter.GetFilteredGames(_libraryStore.Games)];
        }

        Reset();
    }

    /// <summary>
    /// Gets the list VM for a given game. We cache view models and reuse them
    /// because they are non-trivial to load from the repository.
    /// </summary>
    private LibraryCardViewModel GetOrCreateLibraryCardViewModel(InventoryGame game)
    {
        using (_cacheLock.EnterScope())
        {
            if (_libraryCardViewModelCache.TryGetValue(game.Id, out var cached))
            {
                // A cached card is reused only while it still matches the game; otherwise it is
                // disposed before being replaced.
                if (cached.IsFor(game))
                {
                    return cached;
                }
                else
                {
                    cached.Dispose();
                }
            }

            var libraryCardViewModel = _libraryCardViewModelFactory.Create(_libraryType, _libraryStore, game, _windowIdentifier);
            _libraryCardViewModelCache[game.Id] = libraryCardViewModel;

            return libraryCardViewModel;
        }
    }

    protected override async Task<IEnumerable<LibraryCardViewModel>> LoadPageAsync(int pageNumber, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        // WaitAsync lets cancellation end the wait even though the store load itself keeps
        // running.
        await _libraryStore.EnsureLoadedAsync().WaitAsync(cancellationToken);

        // Snapshot the filtered list under the lock so a concurrent SetFilter /
        // OnLibraryLoaded can't iterate/replace it mid-enumeration. We then operate
        // on the local snapshot for the rest of the method.
        List<InventoryGame> filteredGames;
        using (_filterLock.EnterScope())
        {
            // An empty set is rebuilt each time, so an empty filter result costs a full refilter
            // on every page load.
            if (_filteredGames.Count == 0)
            {
                _filteredGames = [.. _libraryFilter.GetFilteredGames(_libraryStore.Games)];
            }

            // Copied so sorting and paging below do not depend on the shared set, which event
            // handlers may change.
            filteredGames = [.. _filteredGames];
        }

        SetTotalItemsAvailable(filteredGames.Count);

        // Page numbers start at 1, e.g. page 3 with PageSize 20 skips 40 games.
        var startingIndex = (pageNumber - 1) * PageSize;

        // The set has no order, so each page is sorted again in full to keep page boundaries
        // stable.
        var gameCardModels = filteredGames
          .OrderByDescending(game => game.Favorite)
          .ThenBy((game) => game.Name, StringComparer.OrdinalIgnoreCase)
          .Skip(startingIndex)
          .Take(PageSize);

        var libraryCardViewModels = new List<LibraryCardViewModel>(PageSize);

        foreach (var game in gameCardModels)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var viewModel = GetOrCreateLibraryCardViewModel(game);
            libraryCardViewModels.Add(viewModel);
        }

        return libraryCardViewModels;
    }

    /// <summary>
    /// Disposes all cached library card view models. Call when the data source is no
    /// longer needed (e.g., from a page's Dispose).
    /// </summary>
    public void InvalidateCache()
    {
        using (_cacheLock.EnterScope())
        {
            foreach (var viewModel in _libraryCardViewModelCache.Values)
            {
                viewModel.Dispose();
            }
            _libraryCardViewModelCache.Clear();
        }
    }

    /// <summary>
    /// Invalidates a specific card's cached view model so the next request for that
    /// game's range reloads it. Disposes the view model if present.
    /// </summary>
    public void InvalidateCacheEntry(long gameId)
    {
        using (_cacheLock.EnterScope())
        {
            if (_libraryCardViewModelCache.TryGetValue(gameId, out var viewModel))
            {
                viewModel.Dispose();
            }
            _libraryCardViewModelCache.Remove(gameId);
        }
    }

    public void ReevaluateInventoryGame(long gameId)
    {
        InventoryGame? game = _libraryStore.GetGameById(gameId);
        if (game is null)
        {
            return;
        }

        using (_filterLock.EnterScope())
        {
            // Adds the game when the filter says it matches and removes it otherwise; the set
            // keeps duplicates out.
            if (_libraryFilter.GameShouldBeFiltered(game))
            {
                _filteredGames.Add(game);
            }
            else
            {
                _filteredGames.Remove(game);
            }
        }
    }

    public void Dispose()
    {
        // Unsubscribes first so store events cannot create new cards while the cache is being
        // disposed.
        _libraryStore.LibraryLoaded -= OnLibraryLoaded;
        _libraryStore.GameUpdated -= OnGameUpdated;

        using (_cacheLock.EnterScope())
        {
            foreach (var viewModel in _libraryCardViewModelCache.Values)
            {
                viewModel.Dispose();
            }
            _libraryCardViewModelCache.Clear();
        }
    }
}
