/*
 * Holds the streamable library in memory as a dictionary keyed by game id. It is filled from the
 * library service and kept current by whole-library refreshes, single-game updates and local
 * metadata toggles. The first load goes through a Lazy task, so concurrent callers share one
 * fetch, and _loadLock serialises loads, refreshes and resets. LibraryLoaded follows a successful
 * whole-library load or restore, and GameUpdated follows a single-game change. Logout and
 * profile-switch resets empty the store and arm a new lazy load; a profile switch can also keep
 * the old games for a later cancel to restore.
 */
using Zendavia.Logging;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Models.Accounts.Inventories;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Refit;

namespace Zendavia.Stores;

public class StreamingLibraryStore : ILibraryStore, ISessionService
{
    private readonly ILibraryService _libraryService;
    private readonly ILogger<StreamingLibraryStore> _logger;
    private readonly IExceptionReporter _exceptionReporter;
    private readonly SemaphoreSlim _loadLock = new(1, 1);
    /// <summary>
    /// Volatile because LoadLibrary reads it before taking the lock as a fast path.
    /// </summary>
    private volatile bool _isLoaded;
    /// <summary>
    /// Replaced with a new Lazy after a failed load and on each reset, so the next
    /// EnsureLoadedAsync starts a fresh fetch instead of returning a finished task.
    /// </summary>
    private Lazy<Task> _loadTask;
    private Dictionary<long, InventoryGame> _games = [];
    private readonly IGameService _gameService;

    // Kept when a profile switch starts, restored verbatim if the switch is
    // cancelled.
    private Dictionary<long, InventoryGame>? _kept;

    public int Count => _games.Count;
    /// <summary>
    /// Reports only whether the library is loaded; the token handed back is always
    /// CancellationToken.None.
    /// </summary>
    public bool TryGetFreshSession(out CancellationToken sessionToken)
    {
        sessionToken = CancellationToken.None;
        return _isLoaded;
    }

    /// <summary>
    /// Builds a new list on each read, so a caller's list is not affected by later changes to the
    /// dictionary.
    /// </summary>
    public IReadOnlyList<InventoryGame> Games => _games.Values.ToList();
    public event EventHandler? LibraryLoaded;
    public event EventHandler<long>? GameUpdated;

    public StreamingLibraryStore(
        [FromKeyedServices(LibraryType.Streamable)] ILibraryService libraryService,
        IGameService gameService,
        ILogger<StreamingLibraryStore> logger,
        IExceptionReporter exceptionReporter
    )
    {
        _libraryService = libraryService;
        _gameService = gameService;
        _logger = logger;
        _exceptionReporter = exceptionReporter;
        _loadTask = new Lazy<Task>(LoadLibrary);
    }

    public Task EnsureLoadedAsync() => _loadTask.Value;
    
    private async Task LoadLibrary()
    {
        // Checking both before and after taking the lock lets a loaded store return without
        // waiting, and lets a caller that queued behind another load skip a second fetch.
        if (_isLoaded)
            return;

        await _loadLock.WaitAsync();
        try
        {
            if (_isLoaded)
                return;

            try
            {
                // A null service result becomes an exception here, so the lazy task faults and
                // every caller awaiting it sees the failure.
                if (!await LoadLibraryInternal())
                    throw new InvalidOperationException("The streamable library could not be fetched.");

                _isLoaded = true;
                LibraryLoaded?.Invoke(this, EventArgs.Empty);
            }
            catch
            {
                // Swapped while still inside the lock, so the faulted task is not handed out again
                // and the next EnsureLoadedAsync retries; the original exception is still
                // rethrown.
                _loadTask = new Lazy<Task>(LoadLibrary);
                throw;
            }
        }
        finally
        {
            _loadLock.Release();
        }
    }

    // A re-fetch of a library that is already on screen. Publishes only a
    // success, and keeps what is shown on a failure.
    public async Task RefreshLibrary()
    {
        _exceptionReporter.LeaveBreadcrumb("Library refresh");

        // Does not consult _isLoaded or the lazy task, so it fetches even after a load has
        // succeeded, queued behind any load already in progress.
        await _loadLock.WaitAsync();
        try
        {
            if (!await LoadLibraryInternal())
            {
                _logger.LogWarning("Streamable library fetch failed; keeping the library already shown");

                return;
            }

            _isLoaded = true;
            LibraryLoaded?.Invoke(this, EventArgs.Empty);
        }
        finally
        {
            _loadLock.Release();
        }
    }

    private async Task<bool> LoadLibraryInternal()
    {
        var result = await _libraryService.GetAllLibraryGamesWithoutSideEffects()!;
        if (result is null)
        {
            return false;
        }

        // Merges instead of replacing: new ids are added, ids missing from the result are removed,
        // and games already held keep their existing objects. With {1, 2} held and {2, 3}
        // returned, 3 is added, 1 is removed and game 2 stays the earlier instance.
        var resultIds = result.Select(g => g.Id).ToHashSet();

        foreach (var game in result)
        {
            if (!_games.ContainsKey(game.Id))
            {
                _games.Add(game.Id, game);
            }
        }

        // ToList copies the stale keys first, because removing from a dictionary while enumerating
        // its Keys would throw.
        foreach (var id in _games.Keys.Where(id => !resultIds.Contains(id)).ToList())
        {
            _games.Remove(id);
        }

        _exceptionReporter.LeaveBreadcrumb("Library loaded",
            new Dictionary<string, string> { ["gameCount"] = _games.Count.ToString() });

        return true;
    }

    public InventoryGame? GetGameById(long id)
    {
        _games.TryGetValue(id, out var game);
        
        return game;
    }

    public async Task RefreshAtId(long id)
    {
        var game = await _libraryService.GetLibraryGameAtIdWithoutSideEffects(id);
        // A null result leaves the stored game untouched and raises no event.
        if (game is null)
        {
            return;
        }

        await _loadLock.WaitAsync();
        try
        {
            // Unlike the merge, the indexer replaces an existing object with the fetched one, or
            // adds it if absent.
            _games[game.Id] = game;
        }
        finally
        {
            _loadLock.Release();
        }

        // Raised after _loadLock is released, so a handler that waits on the lock again does not
        // block behind this call.
        GameUpdated?.Invoke(this, game.Id);
    }

    public void ApplyFilter(AccountGameFilterDto filter, string searchString) { }

    public void ApplyFilter(AccountGameFilterDto filter, InventoryGame game) { }

    public async Task SetDefaultSourceAsync(long gameId, InventoryGameSource source)
    {
        var game = GetGameById(gameId);
        if (game is null)
        {
            return;
        }

        // Clears the flag on the previous default first, so the old and new source are not both
        // marked default.
        if (game.DefaultSource is not null)
        {
            game.DefaultSource.IsDefault = false;
        }

        game.DefaultSource = source;
        source.IsDefault = true;

        // The request runs after the local objects have already been updated.
        await _gameService.SetInventoryGameDefaultSource(LibraryType.Streamable, source);
    }

    public async Task ToggleGameMetadataBoolean(long inventoryGameId, GameMetadataBoolean metadataBoolean)
    {
        _exceptionReporter.LeaveBreadcrumb("Toggle game metadata", new Dictionary<string, string>
        {
            ["gameId"] = inventoryGameId.ToString(),
            ["field"] = metadataBoolean.ToString()
        });

        // An unknown id returns without changing anything or sending a request.
        if (!_games.TryGetValue(inventoryGameId, out var game) || game is null)
        {
            return;
        }

        switch (metadataBoolean)
        {
            case GameMetadataBoolean.Hidden:
                // Flipped locally before the request and reverted on failure; GameUpdated is
                // raised only when the request succeeds.
                game.Hidden = !game.Hidden;
                break;

            case GameMetadataBoolean.Favorite:
                game.Favorite = !game.Favorite;
                break;

            default:
                // Any other value throws before a flag changes or a request is sent.
                throw new Exception("Invalid metadata boolean");
        }

        try
        {
            await _gameService.ToggleGameMetaDataBoolean(LibraryType.Streamable, inventoryGameId, metadataBoolean);
            GameUpdated?.Invoke(this, inventoryGameId);
        }
        catch (ApiException ex)
        {
            // Both catch paths flip the flag back and log instead of rethrowing, so the caller
            // never sees the failure; the ApiException path also logs the HTTP status.
            RevertMetadataBoolean(game, metadataBoolean);
            _logger.LogError(ex, "Toggle metadata failed with status {StatusCode} for game {GameId}",
                (int)ex.StatusCode, inventoryGameId);
        }
        catch (Exception ex)
        {
            RevertMetadataBoolean(game, metadataBoolean);
            _logger.LogError(ex, "Unexpected toggle metadata failure for game {GameId}", inventoryGameId);
        }
    }

    /// <summary>
    /// Reverting is the same flip again: a Favorite toggled from false to true returns to false.
    /// </summary>
    private static void RevertMetadataBoolean(InventoryGame game, GameMetadataBoolean metadataBoolean)
    {
        if (metadataBoolean == GameMetadataBoolean.Hidden)
            game.Hidden = !game.Hidden;
        else if (metadataBoolean == GameMetadataBoolean.Favorite)
            game.Favorite = !game.Favorite;
    }

    public async Task ResetForLogout()
    {
        await _loadLock.WaitAsync();
        try
        {
            // Dropped so a later cancelled switch cannot restore the previous
            // profile's games.
            Interlocked.Exchange(ref _kept, null);
            _isLoaded = false;
            _games = [];
            // A fresh dictionary and Lazy mean the next EnsureLoadedAsync fetches from scratch.
            _loadTask = new Lazy<Task>(LoadLibrary);
        }
        finally
        {
            _loadLock.Release();
        }
    }

    // Keeps the loaded games so a cancelled switch can restore them, then
    // clears the library for the new profile.
    public async Task ResetForProfileSwitch()
    {
        await _loadLock.WaitAsync();
        try
        {
            // Keeps the old dictionary object itself, which stays intact because _games gets a new
            // one instead of being cleared; an unloaded store keeps nothing, so a later cancel has
            // nothing to restore.
            Interlocked.Exchange(ref _kept, _isLoaded ? _games : null);
            _isLoaded = false;
            _games = [];
            _loadTask = new Lazy<Task>(LoadLibrary);
        }
        finally
        {
            _loadLock.Release();
        }
    }

    /// <summary>
    /// Discards the kept games without taking the lock; after this, CancelProfileSwitch restores
    /// nothing.
    /// </summary>
    public void EndProfileSwitch() => Interlocked.Exchange(ref _kept, null);

    public async Task CancelProfileSwitch()
    {
        var restored = false;
        await _loadLock.WaitAsync();
        try
        {
            // Exchange reads and clears the kept games in one step, so the kept games are restored
            // at most once.
            var kept = Interlocked.Exchange(ref _kept, null);
            if (kept is not null)
            {
                _games = kept;
                // _loadTask stays the Lazy armed by the switch; with _isLoaded true, its
                // LoadLibrary returns at the first check without fetching.
                _isLoaded = true;
                restored = true;
            }
        }
        finally
        {
            _loadLock.Release();
        }

        // Outside the lock: a listener's resync may re-enter this store and
        // acquire _loadLock.
        if (restored)
        {
            LibraryLoaded?.Invoke(this, EventArgs.Empty);
        }
    }
}
