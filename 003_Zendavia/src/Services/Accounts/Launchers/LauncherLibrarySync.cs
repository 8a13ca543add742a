using AsyncAwaitBestPractices;
using Zendavia.Stores;

namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// Adds games that appear in launcher libraries to the user's library, one session at a time.
/// </summary>
/// <remarks>
/// Both the call at startup and the one raised when a library scan finds new games go through
/// <see cref="SyncAsync" />, so the two cannot create the same entitlements twice.
/// </remarks>
public sealed class LauncherLibrarySync : ILauncherLibrarySync, IDisposable
{
    private readonly ISharedGameLauncherService _launchers;
    private readonly IEntitlementService _entitlementService;
    private readonly LibraryStore _libraryStore;
    private readonly ILogger _logger;

    // A semaphore rather than a lock, because the sync awaits and so has to hold it across an await.
    private readonly SemaphoreSlim _gate = new(1, 1);
    /// <summary>
    /// Read and written with Volatile because the event handler runs on a watcher thread, apart
    /// from the one that calls SyncAsync.
    /// </summary>
    private bool _hasStarted;

    public LauncherLibrarySync(
        ISharedGameLauncherService launchers,
        IEntitlementService entitlementService,
        LibraryStore libraryStore,
        ILogger<LauncherLibrarySync> logger)
    {
        _launchers = launchers;
        _entitlementService = entitlementService;
        _libraryStore = libraryStore;
        _logger = logger;
        _launchers.NewGamesFound += OnNewGamesFound;
    }

    public async Task SyncAsync()
    {
        // Set before waiting, so games found while the first sync waits for a fresh library queue
        // another sync instead of being dropped.
        Volatile.Write(ref _hasStarted, true);

        // Returns holding the gate; the finally below is the only release on the success path.
        var sessionToken = await WaitForFreshLibraryAsync();

        try
        {
            var newEntitlements = await _launchers.ExtractNewEntitlements();
            // The session may have ended while the launchers were scanned; stopping here keeps
            // entitlements from being created for a signed-out account.
            sessionToken.ThrowIfCancellationRequested();

            var libraryIsCurrent = true;

            if (newEntitlements.Count > 0)
            {
                var created = await _entitlementService.CreateEntitlementsAsync(newEntitlements);

                // The local-only diff is computed from the in-memory library, so it waits for the refresh
                // below, which brings in the games that only just gained an entitlement.
                if (created.Count > 0)
                {
                    _libraryStore.MarkStale(sessionToken);
                    // False here skips the local-only sync below, which would otherwise work from
                    // a library missing the new games.
                    libraryIsCurrent = await _libraryStore.TryRefreshLibraryAsync(sessionToken);
                }
            }

            sessionToken.ThrowIfCancellationRequested();
            await _launchers.UpdateInventoryGameInstallationStatuses();

            if (libraryIsCurrent)
                await _launchers.SyncLocalOnlyGamesAsync(sessionToken);
            else
                _logger.LogWarning(
                    "Skipping the local-only game sync: the refresh after creating entitlements failed.");
        }
        catch (OperationCanceledException) when (sessionToken.IsCancellationRequested)
        {
            // The session ended mid-sync.
            _logger.LogInformation(
                "Stopped a launcher library sync: the session it was computed for has ended.");
        }
        finally
        {
            // Released on every path, including cancellation and other exceptions, so a failed
            // sync never blocks later ones.
            _ = _gate.Release();
        }
    }

    public void Dispose() => _launchers.NewGamesFound -= OnNewGamesFound;

    private async Task<CancellationToken> WaitForFreshLibraryAsync()
    {
        // The library can go stale again between the wait and taking the gate, so the check is
        // repeated under the gate until a fresh session is held.
        while (true)
        {
            await _libraryStore.WhenFreshAsync();
            await _gate.WaitAsync();

            if (_libraryStore.TryGetFreshSession(out var sessionToken))
                return sessionToken;

            _ = _gate.Release();
        }
    }

    private void OnNewGamesFound(object? sender, EventArgs e)
    {
        // Before the first SyncAsync, scans are ignored: the startup sync will pick these games up
        // anyway.
        if (!Volatile.Read(ref _hasStarted))
            return;

        SyncAsync().SafeFireAndForget(ex =>
            _logger.LogError(ex, "Failed to add newly found launcher games"));
    }
}
