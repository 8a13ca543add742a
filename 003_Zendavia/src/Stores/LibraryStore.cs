using Zendavia.Models.Accounts.Inventories;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Zendavia.Stores;

public class LibraryStore : ILibraryStore, ISessionService
{
    private static readonly TimeSpan _retryDelay = TimeSpan.FromSeconds(30);

    private readonly IGameService _gameService;
    private readonly ILibraryService _libraryService;
    private readonly ILibraryCache _libraryCache;
    private readonly IMainThreadDispatcher _mainThread;
    private readonly TimeProvider _timeProvider;
    private readonly ILogger<LibraryStore> _logger;

    private readonly Dictionary<long, InventoryGame> _gamesById = [];
    private readonly Lock _toggleGate = new();
    private readonly SemaphoreSlim _loadLock = new(1, 1);

    // Only one generation is live at a time. Whatever outlives a profile switch runs against the
    // generation it started on, and cannot touch the one now in effect.
    private Session _session = new(isProfileSwitchHeld: false);

    // Volatile, because the retry timer asks this from its pool thread.
    private volatile bool _isLoaded;

    // Never null.
    private Lazy<Task> _loadTask;

    private ITimer? _retryTimer;

    // The library a profile switch may turn out not to have needed, and whom their belongings are still
    // shared with. Null for a logout, which keeps nothing.
    private KeptLibrary? _kept;

    public IReadOnlyList<InventoryGame> Games { get; private set; } = [];

    public LibraryStore(
        [FromKeyedServices(LibraryType.General)] ILibraryService libraryServices,
        IGameService gameService,
        ILibraryCache libraryCache,
        IMainThreadDispatcher mainThreadDispatcher,
        TimeProvider timeProvider,
        ILogger<LibraryStore> logger)
    {
        _libraryService = libraryServices;
        _gameService = gameService;
        _libraryCache = libraryCache;
        _mainThread = mainThreadDispatcher;
        _timeProvider = timeProvider;
        _logger = logger;
        _loadTask = new Lazy<Task>(LoadLibrary);
    }

    public int Count => _gamesById.Count;

    private sealed class Session
    {
        /// <summary>Completed when any set of this generation's library changes may be asked for. A
        /// profile switch holds it open until it is known to be safe.</summary>
        public TaskCompletionSource Released { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

        /// <summary>Completed once this generation's library has been fetched and applied.</summary>
        // Volatile because a caller awaiting the reference it read just before `Fresh` was replaced
        // would otherwise have no way to see it had been, and would be waiting on a task that is
        // never completed.
        public TaskCompletionSource Fresh => Volatile.Read(ref _fresh);
        private TaskCompletionSource _fresh = NewFreshSignal();

        public Session(bool isProfileSwitchHeld = false)
        {
            if (isProfileSwitchHeld is false)
            {
                // A logout session is released at once. Only a profile switch holds its loads
                // until it is ended or cancelled.
                Released.SetResult();
            }
        }

        /// <summary>Replaces a completed signal with a new one, so callers wait for the next fetch.
        /// One not yet completed is left for the refresh already running to complete.</summary>
        public void MarkStale()
        {
            var current = Fresh;
            if (current.Task.IsCompleted)
            {
                // This only swaps if the signal is still the completed one just read. Two
                // concurrent calls therefore produce a single replacement, and neither drops a
                // signal a caller is already awaiting.
                Interlocked.CompareExchange(ref _fresh, NewFreshSignal(), current);
            }
        }

        public CancellationTokenSource Cancellation { get; } = new();

        /// <summary>
        /// Bumped when a personal state change of a game is sent, and again when it returns, whether it
        /// was accepted or refused.
        /// </summary>
        public Dictionary<long, long> ToggleVersions { get; } = [];

        /// <summary>
        /// Personal state changes that are sent but not yet returned a result.
        /// </summary>
        public Dictionary<long, int> TogglesInFlight { get; } = [];

        /// <summary>
        /// One lock per (game, field) pair. Each one held across a change's send and its settling on
        /// the main thread, so two changes to the one field cannot be on the wire together.
        /// </summary>
        public Dictionary<(long GameId, string Field), SemaphoreSlim> ToggleSerializers { get; } = [];

        /// <summary>
        /// Completed when <see cref="TogglesInFlight"/> empties.
        /// </summary>
        public TaskCompletionSource? Settled { get; set; }

        public CancellationToken Token => Cancellation.Token;
    }

    /// <summary>Also used by <see cref="Session.MarkStale"/>.</summary>
    private static TaskCompletionSource NewFreshSignal() =>
        new(TaskCreationOptions.RunContinuationsAsynchronously);

    /// <summary>
    /// This is read volatile because a failed load, a reset or a cancelled switch replaces the Lazy
    /// from other threads.
    /// </summary>
    public Task EnsureLoadedAsync() => Volatile.Read(ref _loadTask).Value;

    public Task WhenFreshAsync() => CurrentSession().Fresh.Task;

    public bool TryGetFreshSession(out CancellationToken sessionToken)
    {
        var session = CurrentSession();
        sessionToken = session.Token;

        // The token is handed out even when the library is not fresh, so a caller can still use it
        // to ask for a refresh of this generation.
        return session.Fresh.Task.IsCompletedSuccessfully;
    }

    public void MarkStale(CancellationToken sessionToken)
    {
        var session = CurrentSession();

        // A token from an older generation matches nothing, so that caller cannot mark the current
        // signal stale.
        if (session.Token == sessionToken)
        {
            session.MarkStale();
        }
    }

    /// <summary>
    /// Raised once the library property has been filled or replaced.
    /// </summary>
    public event EventHandler? LibraryLoaded;

    /// <summary>Raised with a single game's id once a change to that game has completed and the
    /// library property has been put back in step with it.</summary>
    public event EventHandler<long>? GameUpdated;

    // The initial load. Queued on the same lock as a refresh and a retry, so they run in order.
    // The result is checked for which generation it belongs to when it arrives, because signing
    // in or out goes around this queue.
    private async Task LoadLibrary()
    {
        // This is a cheap check without the lock. It is read again under the lock below.
        if (_isLoaded)
        {
            return;
        }

        var current = CurrentSession();

        if (!await WaitUntilReleasedAsync(current))
        {
            // The session was replaced while waiting.
            return;
        }

        var showLibrary = false;
        var refreshInBackground = false;

        await _loadLock.WaitAsync();

        try
        {
            // Read again once the lock is held: a refresh queued ahead of this may have loaded it.
            if (_isLoaded)
            {
                return;
            }

            try
            {
                var cachedGames = await LoadCachedAsync();

                bool changed;

                if (cachedGames is not null)
                {
                    // Shown from the cache first, then brought up to date by a refresh in the
                    // background.
                    changed = await ApplyAsync(cachedGames, current, ToggleVersions(current));

                    // A background refresh follows only when the cache was applied. A cache read
                    // after a reset leaves nothing to refresh for that generation.
                    refreshInBackground = changed;
                }
                else
                {
                    // Taken before the request so a change made while it is in
                    // flight keeps its state. The fetch arrives from before
                    // that change.
                    var toggles = ToggleVersions(current);

                    // Looked up once, so it stays the fetch's own even after
                    // the signal has been replaced.
                    var fresh = current.Fresh;

                    var games = await _libraryService.GetAllLibraryGamesWithoutSideEffects(current.Token);

                    // Null is a failure, where an empty library would be a success.
                    if (games is null)
                    {
                        // The retry is armed before throwing, so it still runs even though this
                        // load attempt faults.
                        ScheduleRetry(current);

                        throw new InvalidOperationException("The library could not be fetched.");
                    }

                    changed = await ApplyFetchedAsync(games, current, toggles, fresh);
                }

                showLibrary = changed;
            }
            catch
            {
                // Anything awaiting the library awaits this attempt too, and would keep
                // seeing its fault. Replaced so the next caller starts a new one.
                Interlocked.Exchange(ref _loadTask, new Lazy<Task>(LoadLibrary));

                throw;
            }
        }
        finally
        {
            _loadLock.Release();
        }

        // Lock released first, so anything these raise that ends up back here does not deadlock.
        if (showLibrary)
        {
            LibraryLoaded?.Invoke(this, EventArgs.Empty);
        }

        if (refreshInBackground)
        {
            RefreshInBackground(current, false);
        }
    }

    public Task RefreshLibrary() => RefreshCoreAsync(CurrentSession(), false);

    public Task<bool> TryRefreshLibraryAsync(CancellationToken sessionToken)
    {
        var session = CurrentSession();

        return session.Token != sessionToken
            ? Task.FromResult(false)
            : RefreshCoreAsync(session, false);
    }

    private async Task<bool> RefreshCoreAsync(Session session, bool isRetry)
    {
        if (!await WaitUntilReleasedAsync(session))
        {
            return false;
        }

        var showLibrary = false;

        await _loadLock.WaitAsync();

        try
        {
            try
            {
                // Taken before the request, for the reason in LoadLibrary.
                var toggles = ToggleVersions(session);
                var fresh = session.Fresh;

                var fetched = await _libraryService.GetAllLibraryGamesWithoutSideEffects(session.Token);

                if (fetched is null)
                {
                    // Kept as it is rather than cleared like a reset, which this is not.
                    _logger.LogWarning("Library fetch failed; keeping the library already shown");

                    // A failed retry does not arm another, so one failure leads to at most one
                    // retry. The next manual or triggered refresh starts a new chain.
                    if (!isRetry)
                    {
                        ScheduleRetry(session);
                    }

                    return false;
                }

                showLibrary = await ApplyFetchedAsync(fetched, session, toggles, fresh);
            }
            catch (OperationCanceledException) when (session.Token.IsCancellationRequested)
            {
                return false;
            }
        }
        finally
        {
            _loadLock.Release();
        }

        if (showLibrary)
        {
            LibraryLoaded?.Invoke(this, EventArgs.Empty);
        }

        return showLibrary;
    }

    private void RefreshInBackground(Session session, bool isRetry) =>
        RefreshLoggingFailuresAsync(session, isRetry);

    private async Task RefreshLoggingFailuresAsync(Session session, bool isRetry)
    {
        try
        {
            await RefreshCoreAsync(session, isRetry);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Background library refresh failed");
        }
    }

    private void ScheduleRetry(Session session)
    {
        // Replaces any retry already armed, which is disposed.
        var retry = _timeProvider.CreateTimer(
            _ => RefreshInBackground(session, isRetry: true),
            null,
            _retryDelay,
            Timeout.InfiniteTimeSpan);

        // Swapping atomically disposes whatever timer was armed before, so at most one retry is
        // pending.
        Interlocked.Exchange(ref _retryTimer, retry)?.Dispose();
    }

    public InventoryGame? GetGameById(long id)
    {
        _gamesById.TryGetValue(id, out var game);

        return game;
    }
    public async Task RefreshAtId(long id)
    {
        var session = CurrentSession();

        try
        {
            // This waits for the first load, so a single game is never merged into a library about
            // to be replaced by it.
            await EnsureLoadedAsync();
        }
        catch (Exception exception) when (exception is OperationCanceledException or InvalidOperationException)
        {
            // Nothing to merge into if the load did not complete.
            return;
        }

        // Taken before the request, for the reason in LoadLibrary.
        var toggles = ToggleVersions(session);

        var game = await _libraryService.GetLibraryGameAtIdWithoutSideEffects(id);

        if (game is null)
        {
            return;
        }

        var showLibrary = await _mainThread.InvokeOnMainThreadAsync(() =>
        {
            if (IsCurrent(session) is false)
            {
                return false;
            }

            if (_gamesById.TryGetValue(id, out var existing))
            {
                // The personal-state check uses the copy taken before the request, as with a full
                // fetch.
                UpdateInPlace(existing, game, KeepsPersonalState(session, id, toggles));
            }
            else
            {
                // Not present before, so appended to the end of the list.
                _gamesById[game.Id] = game;

                // This copies into a new array instead of appending to the list, for the same
                // reason as in Reconcile: the previous Games stays unchanged for whoever holds it.
                var growing = new InventoryGame[Games.Count + 1];
                var i = 0;

                foreach (var existingGame in Games)
                {
                    growing[i] = existingGame;
                    i++;
                }

                growing[i] = game;

                Games = growing;
            }

            return true;
        });

        if (showLibrary)
        {
            LibraryLoaded?.Invoke(this, EventArgs.Empty);
        }
    }

    public void ApplyFilter(AccountGameFilterDto filter, string searchString) { }

    public void ApplyFilter(AccountGameFilterDto filter, InventoryGame game) { }

    public async Task ToggleGameMetadataBoolean(long inventoryGameId, GameMetadataBoolean metadataBoolean)
    {
        // Any other flag is rejected before any state is touched or counted.
        if (metadataBoolean is not (GameMetadataBoolean.Favorite or GameMetadataBoolean.Hidden))
        {
            throw new ArgumentOutOfRangeException(nameof(metadataBoolean), metadataBoolean, null);
        }

        await ChangePersonalStateAsync(inventoryGameId, metadataBoolean.ToString(), game =>
        {
            var before = Get(game, metadataBoolean);

            Set(game, metadataBoolean, !before);

            return new PersonalChange(
                () => _gameService.ToggleGameMetaDataBoolean(LibraryType.General, game.Id, metadataBoolean),
                () => Set(game, metadataBoolean, before));
        });
    }

    public Task SetDefaultSourceAsync(long gameId, InventoryGameSource source) =>
        ChangePersonalStateAsync(gameId, nameof(InventoryGame.DefaultSource), game =>
        {
            // The source is matched by InternalName, not by reference, since a reconcile may have
            // replaced the source objects. No match returns null, so nothing is sent or counted.
            var chosen = game.Sources.FirstOrDefault(candidate => candidate.InternalName == source.InternalName);

            if (chosen is null)
            {
                return null;
            }

            var previousName = game.DefaultSource?.InternalName;

            // Every flag and the property are touched, not `Sources.IsDefault`
            // and assumed to follow. `DefaultSource` is written separately,
            // on both this path and the reconcile step.
            var previouslyFlagged = game.Sources
                .Where(candidate => candidate.IsDefault)
                .Select(candidate => candidate.InternalName)
                .ToHashSet();

            foreach (var candidate in game.Sources)
            {
                candidate.IsDefault = ReferenceEquals(candidate, chosen);
            }

            game.DefaultSource = chosen;

            return new PersonalChange(
                () => _gameService.SetInventoryGameDefaultSource(LibraryType.General, chosen),
                () =>
                {
                    foreach (var candidate in game.Sources)
                    {
                        // Flags are restored by name rather than by object, because a reinstall
                        // may have swapped source objects while the call was out.
                        candidate.IsDefault = previouslyFlagged.Contains(candidate.InternalName);
                    }

                    // If the previous default is no longer listed, the game falls back to
                    // PreferredSource.
                    game.DefaultSource = game.Sources.FirstOrDefault(candidate => candidate.InternalName == previousName) ??
                                         game.PreferredSource;
                });
        });

    public Task ResetForLogout() => ResetAsync(isProfileSwitchHeld: false);

    public Task ResetForProfileSwitch() => ResetAsync(isProfileSwitchHeld: true);

    public void EndProfileSwitch()
    {
        // Swapped out first, whichever branch ends this, so a later reset neither reads it nor
        // offers it to a load that is itself finished with this generation.
        Interlocked.Exchange(ref _kept, null);

        // TrySetResult is used because CancelProfileSwitch may already have released this
        // generation.
        CurrentSession().Released.TrySetResult();
    }

    public async Task CancelProfileSwitch()
    {
        var kept = Volatile.Read(ref _kept);

        // Before taking the load lock, which the load being cancelled may well be holding and
        // awaiting its cancellation under. A change of the one this is about is waited for
        // rather than superseded.
        if (kept is not null)
        {
            // If waiting happened under the lock, a change's settling could never run when the
            // load it waits behind held that lock.
            await WhenSettledAsync(kept.From);
        }

        Session? restoredFor = null;

        await _loadLock.WaitAsync();

        try
        {
            // Only one of this and EndProfileSwitch can take the kept library. Whichever swaps
            // _kept out first wins, and the other finds null.
            if (kept is not null && Interlocked.CompareExchange(ref _kept, null, kept) == kept)
            {
                // The kept library is put back exactly as it was, so a caller who waited on the
                // cancelled load comes away with the library they started with.
                await _mainThread.InvokeOnMainThreadAsync(() =>
                {
                    foreach (var game in kept.Games)
                    {
                        _gamesById[game.Id] = game;
                    }
                });

                Games = kept.Games;
                _isLoaded = true;

                // The restored load task is the kept generation's completed one, so
                // EnsureLoadedAsync returns at once instead of fetching again.
                Interlocked.Exchange(ref _loadTask, kept.LoadTask);

                restoredFor = CurrentSession();
            }
        }
        finally
        {
            _loadLock.Release();
        }

        // Either way, and after the load lock rather than before it.
        CurrentSession().Released.TrySetResult();

        if (restoredFor is null)
        {
            return;
        }

        LibraryLoaded?.Invoke(this, EventArgs.Empty);

        // The same catch-up a restored fetch gets, and for the same reason: whatever was shown is
        // what the service last returned, not what Steam has since.
        RefreshInBackground(restoredFor, isRetry: false);
    }

    private static async Task<bool> WaitUntilReleasedAsync(Session session)
    {
        try
        {
            // Reset cancels the token, ending the wait with false instead of leaving it blocked on
            // a released signal that never comes.
            await session.Released.Task.WaitAsync(session.Token);
            return true;
        }
        catch (OperationCanceledException)
        {
            return false;
        }
    }

    /// <summary>
    /// Cancels whatever is in flight first, then empties what it was building.
    /// Cancelled before the lock is taken.
    /// </summary>
    private async Task ResetAsync(bool isProfileSwitchHeld)
    {
        // The new generation is published before the old one is cancelled. Anything that wakes on
        // the cancellation and checks IsCurrent then already sees it has been replaced.
        var previous = Interlocked.Exchange(ref _session, new Session(isProfileSwitchHeld: isProfileSwitchHeld));
        previous.Cancellation.Cancel();

        // A pending retry belongs to the previous generation.
        Interlocked.Exchange(ref _retryTimer, null)?.Dispose();

        await _loadLock.WaitAsync();

        try
        {
            // Kept first from this generation, and only then are the two outlets below replaced, so
            // the load being handed over is still the load of what the property still holds.
            var kept = isProfileSwitchHeld && _isLoaded
                ? new KeptLibrary(Games, Volatile.Read(ref _loadTask), previous)
                : null;

            Interlocked.Exchange(ref _kept, kept);
            _isLoaded = false;

            Games = [];

            // Cleared here, with the lock held.
            await _mainThread.InvokeOnMainThreadAsync(_gamesById.Clear);

            Interlocked.Exchange(ref _loadTask, new Lazy<Task>(LoadLibrary));
        }
        finally
        {
            _loadLock.Release();
        }
    }

    private Session CurrentSession() => Volatile.Read(ref _session);

    private bool IsCurrent(Session session) => ReferenceEquals(Volatile.Read(ref _session), session);

    private sealed record KeptLibrary(IReadOnlyList<InventoryGame> Games, Lazy<Task> LoadTask, Session From);

    /// <summary>
    /// Reconciles the games into the library on the UI thread. <see langword="false"/> when the session
    /// has been replaced in the meantime.
    /// </summary>
    private Task<bool> ApplyAsync(
        List<InventoryGame> games, Session session, IReadOnlyDictionary<long, long> toggles) =>
        _mainThread.InvokeOnMainThreadAsync(() =>
        {
            if (IsCurrent(session) is false)
            {
                return false;
            }

            Reconcile(games, session, toggles);
            _isLoaded = true;

            return true;
        });

    /// <summary>
    /// The one path a freshly fetched library takes, on success: into the property, and then onto
    /// disk.
    /// </summary>
    private async Task<bool> ApplyFetchedAsync(
        List<InventoryGame> fetched, Session session, IReadOnlyDictionary<long, long> toggles,
        TaskCompletionSource fresh)
    {
        if (await ApplyAsync(fetched, session, toggles) is false)
        {
            return false;
        }

        // Errors are logged inside, so a failed write does not turn a successful fetch into a
        // failure.
        await SaveCacheAsync(session);

        // Checked again, since a reset may have come in while the cache was being written.
        if (IsCurrent(session) is false)
        {
            return false;
        }

        // The signal is completed only after the apply, the save and a final generation check.
        // Awaiting WhenFreshAsync therefore implies the cache has been written too.
        fresh.TrySetResult();

        return true;
    }

    /// <summary>
    /// On failure, read as a miss, because the library is fetched and the cache written again anyway.
    /// </summary>
    private async Task<List<InventoryGame>?> LoadCachedAsync()
    {
        try
        {
            // This is not tied to the session token. A result read after a reset is still
            // discarded by the IsCurrent check in ApplyAsync.
            return await _libraryCache.LoadAsync(CancellationToken.None);
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception, "Reading the cached library failed; fetching it instead");
            return null;
        }
    }

    /// <summary>
    /// Snapshots <see cref="Games"/> on the UI thread and writes it to disk. Skipped while a personal
    /// change is in flight or once the session has been replaced.
    /// </summary>
    private async Task SaveCacheAsync(Session session)
    {
        try
        {
            var snapshot = await _mainThread.InvokeOnMainThreadAsync(() =>
            {
                if (IsCurrent(session) is false)
                {
                    return null;
                }

                using (_toggleGate.EnterScope())
                {
                    // This skips the save while any change is unsettled. Each change saves again
                    // itself once it settles, so the cache does not keep a state that may still be
                    // rolled back.
                    if (session.TogglesInFlight.Count > 0)
                    {
                        return null;
                    }
                }

                return _libraryCache.CreateSnapshot(Games);
            });

            if (snapshot is not null)
            {
                await _libraryCache.SaveAsync(snapshot, CancellationToken.None);
            }
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception, "Saving the library cache failed");
        }
    }

    /// <summary>
    /// For the library the service returns. Games already held are updated in place rather than replaced,
    /// since a frontend may still hold them.
    /// </summary>
    private void Reconcile(List<InventoryGame> incoming, Session session, IReadOnlyDictionary<long, long> toggles)
    {
        // When the service returns one id twice, the first occurrence wins.
        var fetched = incoming.DistinctBy(game => game.Id).ToList();

        var incomingIds = fetched.Select(game => game.Id).ToHashSet();

        // Games no longer in the library are dropped from the lookup.
        foreach (var id in _gamesById.Keys.Where(id => incomingIds.Contains(id) is false).ToList())
        {
            _gamesById.Remove(id);
        }

        foreach (var game in fetched)
        {
            if (_gamesById.TryGetValue(game.Id, out var existing))
            {
                UpdateInPlace(existing, game, KeepsPersonalState(session, game.Id, toggles));
            }
            else
            {
                _gamesById[game.Id] = game;
            }
        }

        // The list keeps the order it was fetched in, with reconciled
        // objects substituted for the ones it was fetched into.
        Games = fetched.Select(game => _gamesById[game.Id]).ToList();
    }

    /// <summary>
    /// "Favorite"/"Hidden" are overwritten with the service's value, not ORed with the stored one.
    /// A change of either made while this fetch was running is compared against the toggle version
    /// taken before the fetch began in <see cref="KeepsPersonalState"/> and keeps the user's instead.
    /// </summary>
    private static void UpdateInPlace(InventoryGame existing, InventoryGame refreshed, bool keepPersonalState)
    {
        // While personal state is kept, so is the default source, as long as the service still lists it.
        var kept = existing.DefaultSource;

        // The user's default source is kept only if it is still among the refreshed sources.
        // Otherwise the service's choice is taken, even while personal state is kept.
        var keptStillStocked = keepPersonalState &&
                               kept is not null &&
                               refreshed.Sources.Any(source => source.InternalName == kept.InternalName);

        var winner = keptStillStocked ? existing : refreshed;

        // The default flag is carried over only if the winning side's DefaultSource is itself
        // flagged. Its name is kept separately below. So a DefaultSource that is not flagged
        // survives as the property while every IsDefault ends up false.
        string? defaultName = winner.DefaultSource is { IsDefault: true } preferred
            ? preferred.InternalName
            : null;

        var defaultSourceName = winner.DefaultSource?.InternalName;

        existing.Name = refreshed.Name;
        existing.OrganizationId = refreshed.OrganizationId;
        existing.Cover = refreshed.Cover;
        existing.BackgroundTitleCard = refreshed.BackgroundTitleCard;
        existing.Rating = refreshed.Rating;
        existing.Genres = refreshed.Genres;
        existing.HasMods = refreshed.HasMods;
        existing.PlayTime = refreshed.PlayTime;
        existing.RecentlyVisible = refreshed.RecentlyVisible;

        if (keepPersonalState is false)
        {
            existing.Favorite = refreshed.Favorite;
            existing.Hidden = refreshed.Hidden;
        }

        var incoming = refreshed.Sources.DistinctBy(source => source.InternalName).ToDictionary(source => source.InternalName);

        // Walked by index because removing an entry here, or assigning one in place
        // after a reinstall, invalidates an enumerator.
        for (var i = existing.Sources.Count - 1; i >= 0; i--)
        {
            InventoryGameSource currentSource = existing.Sources[i];

            // A source the service no longer lists is removed.
            if (incoming.Remove(currentSource.InternalName, out var refreshedSource) is false)
            {
                existing.Sources.RemoveAt(i);
                continue;
            }

            if (currentSource.LocalId != refreshedSource.LocalId)
            {
                // A reinstall under a new local id: the new source takes the place of
                // the old one, keeping its local install state.
                refreshedSource.InstallStatus = currentSource.InstallStatus;
                // Install state is local to this machine and is not part of what the service
                // returns, so it is carried from the old source.
                refreshedSource.CanInstallThroughLauncher = currentSource.CanInstallThroughLauncher;
                refreshedSource.InstallProgress = currentSource.InstallProgress;

                existing.Sources[i] = refreshedSource;
                continue;
            }

            // The same source is kept and updated, so a renderer holding it stays in step.
            currentSource.ProductId = refreshedSource.ProductId;
            currentSource.DisplayName = refreshedSource.DisplayName;
            currentSource.ExternalId = refreshedSource.ExternalId;
            currentSource.Playable = refreshedSource.Playable;
            currentSource.StorePageUrl = refreshedSource.StorePageUrl;
            currentSource.ReleaseDateUtc = refreshedSource.ReleaseDateUtc;
            currentSource.BuildId = refreshedSource.BuildId;
        }

        foreach (var addedSource in incoming.Values)
        {
            existing.Sources.Add(addedSource);
        }

        foreach (var source in existing.Sources)
        {
            // This runs after adds and replacements, so newly added sources are flagged too.
            source.IsDefault = source.InternalName == defaultName;
        }

        existing.DefaultSource = existing.Sources.FirstOrDefault(source => source.InternalName == defaultSourceName);
    }

    private sealed record PersonalChange(Func<Task> Send, Action Undo);

    private enum ChangeOutcome
    {
        Stale,
        Confirmed,
        RolledBack,
    }

    private async Task ChangePersonalStateAsync(
        long gameId, string field, Func<InventoryGame, PersonalChange?> begin)
    {
        var game = GetGameById(gameId);

        if (game is null)
        {
            return;
        }

        var session = CurrentSession();
        var serializer = ToggleSerializer(session, gameId, field);

        try
        {
            // A reset cancels the session token, so a change queued behind another in the old
            // generation gives up rather than sending.
            await serializer.WaitAsync(session.Token);
        }
        catch (OperationCanceledException)
        {
            return;
        }

        ChangeOutcome outcome;

        try
        {
            outcome = await SendPersonalChangeAsync(game, field, session, begin);
        }
        finally
        {
            serializer.Release();
        }

        // No events are raised and nothing is saved for a generation that has since been replaced.
        if (outcome is ChangeOutcome.Stale || IsCurrent(session) is false)
        {
            return;
        }

        if (outcome is ChangeOutcome.RolledBack)
        {
            LibraryLoaded?.Invoke(this, EventArgs.Empty);
        }
        else
        {
            GameUpdated?.Invoke(this, gameId);
        }

        // Saved on either outcome, so the cache holds what the library now shows.
        await _loadLock.WaitAsync();

        try
        {
            await SaveCacheAsync(session);
        }
        finally
        {
            _loadLock.Release();
        }
    }

    /// <summary>
    /// The call itself and its settling, inside the serializer that makes sure two of these for one
    /// field are never on the wire together.
    /// </summary>
    private async Task<ChangeOutcome> SendPersonalChangeAsync(
        InventoryGame game, string field, Session session, Func<InventoryGame, PersonalChange?> begin)
    {
        var change = await _mainThread.InvokeOnMainThreadAsync(() =>
        {
            // Captured before the optimistic update, so the rollback below restores what was read
            // rather than a guessed inverse. A game removed or replaced in the gap is left alone.
            if (IsCurrent(session) is false
                || _gamesById.TryGetValue(game.Id, out var current) is false
                || ReferenceEquals(current, game) is false)
            {
                return null;
            }

            var change = begin(game);

            if (change is null)
            {
                return null;
            }

            // Counted before the send, so a refresh that starts meanwhile keeps the optimistic state.
            using (_toggleGate.EnterScope())
            {
                // The version and the in-flight count are raised together under the gate. A
                // refresh that snapshots in between would otherwise miss this change.
                session.ToggleVersions[game.Id] = session.ToggleVersions.GetValueOrDefault(game.Id) + 1;
                session.TogglesInFlight[game.Id] = session.TogglesInFlight.GetValueOrDefault(game.Id) + 1;
            }

            return change;
        });

        if (change is null)
        {
            return ChangeOutcome.Stale;
        }

        try
        {
            await change.Send();
            return ChangeOutcome.Confirmed;
        }
        catch (Exception exception)
        {
            _logger.LogWarning(exception, "Changing {Field} for game {GameId} failed", field, game.Id);

            await _mainThread.InvokeOnMainThreadAsync(change.Undo);

            return ChangeOutcome.RolledBack;
        }
        finally
        {
            // Settled before anything queued behind this field lets go of its serializer, so the
            // next change reads back what this one committed or rolled back to.
            using (_toggleGate.EnterScope())
            {
                // This is the second bump, so a fetch that began while the change was on the wire
                // sees a different version even after it has returned.
                session.ToggleVersions[game.Id] = session.ToggleVersions.GetValueOrDefault(game.Id) + 1;

                var remaining = --session.TogglesInFlight[game.Id];

                if (remaining is 0)
                {
                    session.TogglesInFlight.Remove(game.Id);
                }

                if (session.TogglesInFlight.Count is 0)
                {
                    // This completes anyone waiting in WhenSettledAsync and clears the signal, so
                    // the next wait creates a fresh one.
                    session.Settled?.TrySetResult();
                    session.Settled = null;
                }
            }
        }
    }

    /// <summary>
    /// Completes once nothing is in flight. Already done when nothing is, which is almost always.
    /// Needed because restoring a replaced library while a change is pending would hand back one
    /// of that change's rows and let the library property take it over.
    /// </summary>
    private Task WhenSettledAsync(Session session)
    {
        using (_toggleGate.EnterScope())
        {
            return session.TogglesInFlight.Count is 0
                ? Task.CompletedTask
                : (session.Settled ??= new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously)).Task;
        }
    }

    private SemaphoreSlim ToggleSerializer(Session session, long gameId, string field)
    {
        using (_toggleGate.EnterScope())
        {
            if (session.ToggleSerializers.TryGetValue((gameId, field), out var existing) is false)
            {
                // The serializers belong to the session. A new generation starts with fresh ones,
                // and a lock still held by an old change never blocks it.
                session.ToggleSerializers[(gameId, field)] = existing = new SemaphoreSlim(1, 1);
            }

            return existing;
        }
    }

    /// <summary>A copy taken under <see cref="_toggleGate"/>, to compare against once a fetch
    /// returns.</summary>
    private Dictionary<long, long> ToggleVersions(Session session)
    {
        using (_toggleGate.EnterScope())
        {
            // This is a copy, so later bumps do not change what the fetch is compared against.
            return new Dictionary<long, long>(session.ToggleVersions);
        }
    }

    /// <summary>
    /// A change still in flight is kept regardless of the version, because its eventual completion
    /// bumps the count regardless of outcome or setting.
    /// </summary>
    private bool KeepsPersonalState(Session session, long gameId, IReadOnlyDictionary<long, long> toggles)
    {
        using (_toggleGate.EnterScope())
        {
            // Each change bumps its game's version once when sent and once when it returns. Any
            // change started or finished during the fetch therefore makes the numbers differ. For
            // example, a copy taken at 2 and a current value of 4 means one change went out and
            // came back, so the user's state wins over the fetched one.
            return session.TogglesInFlight.ContainsKey(gameId)
                || session.ToggleVersions.GetValueOrDefault(gameId) != toggles.GetValueOrDefault(gameId);
        }
    }

    private static bool Get(InventoryGame game, GameMetadataBoolean metadataBoolean) =>
        metadataBoolean is GameMetadataBoolean.Favorite
            ? game.Favorite
            : game.Hidden;

    private static void Set(InventoryGame game, GameMetadataBoolean metadataBoolean, bool value)
    {
        if (metadataBoolean is GameMetadataBoolean.Favorite)
        {
            game.Favorite = value;
        }
        else
        {
            game.Hidden = value;
        }
    }
}
