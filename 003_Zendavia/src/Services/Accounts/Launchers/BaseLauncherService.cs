using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Contracts;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// Base for one launcher integration: scans local launcher state into a dictionary keyed by
/// installation id, applies it to the library's sources, pushes locally installed games to the
/// local library and launches with fallbacks.
/// </summary>
public abstract class BaseLauncherService<T>
    (
        ILibraryStore libraryStore
    ,   ILogger<BaseLauncherService<T>> logger
    ,   IBrowserLauncher browserLauncher
    ,   ILocalLibraryService localLibraryService
    ) : IGameLauncherService
    where T : LauncherGame
{
    protected readonly ILibraryStore _libraryStore = libraryStore;
    protected readonly ILogger _logger = logger;
    protected readonly IBrowserLauncher _browserLauncher = browserLauncher;
    private readonly ILocalLibraryService _localLibraryService = localLibraryService;

    private bool _isInitialized;
    private bool _launcherIsInstalled;
    // The detected-game payload pushed on the last sync, so a sync whose local
    // state has not changed can be skipped instead of re-driving the same database work.
    private List<LocalGameDetectedUpsert>? _lastSyncedDetectedGames;

    public abstract long ProductSourceId { get; }
    public abstract string ProductSourceInternalName { get; }

    private readonly Lock _initializeLock = new();
    private Dictionary<string, T> _allGames = [];

    public bool LauncherIsInstalled => _launcherIsInstalled;
    protected bool IsInitialized => _isInitialized;
    protected ReadOnlyDictionary<string, T> AllGames => _allGames.AsReadOnly();

    /// <summary>
    /// Despite the name this runs synchronously under the lock; with force it rescans even after a
    /// first run, replacing the dictionary wholesale so readers holding the old one never see it
    /// change.
    /// </summary>
    public void InitializeAsync(bool force = false)
    {
        using var lockScope = _initializeLock.EnterScope();
        if (_isInitialized && !force)
        {
            return;
        }
        // Order matters: subclasses may cache what the install check finds and read it while
        // building the game dictionary.
        _launcherIsInstalled = GetLauncherIsInstalled();
        _allGames = GetAllGames();
        _isInitialized = true;
    }

    protected abstract bool GetLauncherIsInstalled();
    protected abstract Dictionary<string, T> GetAllGames();

    /// <summary>
    /// Falls through four steps, stopping at the first success: launch, launcher store page,
    /// browser store page, generic page. A failure or exception at one step is logged and the next
    /// is tried, so this never throws from those steps.
    /// </summary>
    public async ValueTask LaunchGameOrOpenStore(InventoryGameSource source)
    {
        if (ConfirmLauncherIsInstalled()
            && IsValidInventoryGameSource(source))
        {
            try
            {
                var launched = await LaunchGame(source);
                if (launched)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to launch game with InternalName '{InternalName}' and ExternalId '{ExternalId}'", ProductSourceInternalName, source.ExternalId);
            }
            
            try
            {
                var openedInLauncher = await OpenStorePageInLauncher(source);
                if (openedInLauncher)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to open launcher store page for game with InternalName '{InternalName}' and ExternalId '{ExternalId}'", ProductSourceInternalName, source.ExternalId);
            }
        }

        // Reached also when the launcher is missing or the source belongs to another launcher,
        // since the browser needs neither.
        try
        {
            var openedInBrowser = await OpenStorePageInBrowser(source);
            if (openedInBrowser)
            {
                return;
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to open browser store page for game with InternalName '{InternalName}' and ExternalId '{ExternalId}'", ProductSourceInternalName, source.ExternalId);
        }
        
        try
        {
            await OpenGenericPageInBrowser();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to open browser generic page for '{InternalName}'", ProductSourceInternalName);
        }
    }

    public virtual ValueTask LaunchFromLibrary(InventoryGameSource source)
    {
        return LaunchGameOrOpenStore(source);
    }

    /// <summary>
    /// Reports games the launcher knows about whose installation id has no source for this launcher
    /// in the library; the comparison uses the dictionary's comparer, so id casing follows the
    /// subclass.
    /// </summary>
    public virtual ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements()
    {
        var libraryInstallationIds = _libraryStore.Games
            .SelectMany(inventoryGame => inventoryGame.Sources)
            .Where(source => source.InternalName == ProductSourceInternalName)
            .Select(source => source.InstallationId);
        // Captured once so a concurrent reinitialize cannot swap the dictionary between the key
        // scan and the lookups.
        var allGames = _allGames;
        var unlibraryGameIds = allGames.Keys.Except(libraryInstallationIds, allGames.Comparer);
        var unlibraryGames = unlibraryGameIds.Select(id => allGames[id]);
        var createDtos = unlibraryGames.Select(localGame =>
        {
            return new CreateEntitlementDto
            {
                ExternalId = localGame.InstallationId
            ,   ItemType = "Game"
            ,   Name = localGame.Name
            ,   ProductSourceId = ProductSourceId
            };
        }).ToList();
        return ValueTask.FromResult(createDtos);
    }

    public virtual Task UpdateInventoryGameInstallationStatuses()
    {
        ApplyInstallationStatuses(_allGames);
        return Task.CompletedTask;
    }

    public virtual Task SyncLocalOnlyGamesAsync(CancellationToken sessionToken)
    {
        // A full reconcile always pushes the detected games, even when unchanged.
        return SyncDetectedGamesAsync(_allGames, skipUnchanged: false, sessionToken);
    }

    /// <summary>
    /// Statuses are applied even without a session; only the push to the local library needs one.
    /// </summary>
    protected async Task UpdateInstallationStatusesAsync(bool skipUnchangedDetectedGames)
    {
        var allGames = _allGames;
        ApplyInstallationStatuses(allGames);

        // Locally-installed games are independent of whether the launcher account is linked.
        // The scan above reads only local launcher state, so detection runs everywhere; the
        // push below is skipped when there is no fresh session. The sync runs on the
        // library store's session token, so it halts when the session ends.
        if (!_libraryStore.TryGetFreshSession(out var sessionToken))
        {
            return;
        }

        try
        {
            await SyncDetectedGamesAsync(allGames, skipUnchangedDetectedGames, sessionToken);
        }
        catch (OperationCanceledException) when (sessionToken.IsCancellationRequested)
        {
            _logger.LogDebug("Stopped a {Launcher} local-only sync: the session ended", ProductSourceInternalName);
        }
    }

    /// <summary>
    /// Sources with no matching local game are reset to Owned with no progress, so stale
    /// statuses from a previous scan do not linger.
    /// </summary>
    private void ApplyInstallationStatuses(Dictionary<string, T> allGames)
    {
        foreach (var source in LibrarySources())
        {
            var detected = allGames.TryGetValue(source.InstallationId, out var localGame);
            source.InstallStatus = detected ? localGame!.InstallStatus : InstallStatus.Owned;
            source.CanInstallThroughLauncher = detected && InstallsOnLaunch;
            source.InstallProgress = detected ? localGame!.InstallProgress : null;
        }
    }

    private async Task SyncDetectedGamesAsync(Dictionary<string, T> allGames, bool skipUnchanged, CancellationToken sessionToken)
    {
        // Games already in the library are excluded from the push, matched with the same comparer
        // as the scan.
        var libraryInstallationIds = LibrarySources()
            .Select(source => source.InstallationId)
            .ToHashSet(allGames.Comparer);

        // The service reconciles launcher-local games with the owner's local library. A
        // launcher that has not initialized, or whose scan observed a partial state, must
        // not drive that reconcile and remove locally detected games it did not observe.
        if (!DetectedGamesAreComplete)
        {
            return;
        }

        // Only games installed locally count as locally owned. The launcher's full game
        // catalog includes games the account merely owns, which must not be promoted
        // into the local library.
        // Sorted so the payload equals the previous sync exactly when local
        // state is unchanged — the unchanged-state skip below depends on it.
        var upserts = allGames
            .Where(kvp => HasLocalInstall(kvp.Value.InstallStatus) && !libraryInstallationIds.Contains(kvp.Key))
            .Select(kvp => new LocalGameDetectedUpsert(kvp.Value.Name, kvp.Value.FilePath, kvp.Value.InstallationId))
            .OrderBy(upsert => upsert.ExternalId, StringComparer.Ordinal)
            .ToList();

        // When the caller allows it and the payload recorded by the last sync shows the
        // local state is unchanged, skip the identical database round trip.
        if (skipUnchanged && _lastSyncedDetectedGames is { } previous && previous.SequenceEqual(upserts))
        {
            return;
        }

        await _localLibraryService.SyncDetectedGamesAsync(
            Shared.Constants.ProductSourceTypes.IdToUnflaggedPlatformEnum(ProductSourceId),
            upserts,
            sessionToken);
        // Recorded only after the push completes, so a failed or cancelled push is retried in full
        // next time.
        _lastSyncedDetectedGames = upserts;
    }

    /// <summary>
    /// The launcher's sources for games in the local library — the surface the install
    /// statuses are applied to and the local-only games are derived from.
    /// </summary>
    private IEnumerable<InventoryGameSource> LibrarySources() =>
        _libraryStore.Games
            .SelectMany(inventoryGame => inventoryGame.Sources)
            .Where(source => source.InternalName == ProductSourceInternalName);

    /// <summary>
    /// Whether the launcher can install the games it scans; off unless a subclass opts in.
    /// </summary>
    protected virtual bool InstallsOnLaunch => false;

    /// <summary>
    /// Whether the scan that produced the current state observed the launcher state
    /// completely. A partial scan must not drive the local-library reconcile.
    /// </summary>
    protected virtual bool DetectedGamesAreComplete => true;

    /// <summary>
    /// Paused and in-progress downloads count as local installs, so a game appears in the local
    /// library as soon as it starts transferring.
    /// </summary>
    private static bool HasLocalInstall(InstallStatus status) =>
        status is InstallStatus.Installed
            or InstallStatus.Installing
            or InstallStatus.Installing
            or InstallStatus.Paused;

    /// <summary>
    /// Gets whether the launcher is confirmed installed. Checks the cached value by default.
    /// </summary>
    protected virtual bool ConfirmLauncherIsInstalled() => LauncherIsInstalled;

    protected virtual bool IsValidInventoryGameSource(InventoryGameSource source)
    {
        return source.InternalName == ProductSourceInternalName;
    }

    protected abstract ValueTask<bool> LaunchGame(InventoryGameSource source);

    protected abstract ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source);

    /// <summary>
    /// Returns false rather than throwing for a missing URL so the generic page is used; a
    /// malformed URL throws and is caught by the caller.
    /// </summary>
    protected virtual async Task<bool> OpenStorePageInBrowser(InventoryGameSource source)
    {
        if (string.IsNullOrEmpty(source.StorePageUrl))
        {
            return false;
        }
        
        var uri = new Uri(source.StorePageUrl);
        await _browserLauncher.OpenAsync(uri);
        return true;
    }

    protected abstract Task OpenGenericPageInBrowser();

    public virtual ValueTask<bool> Uninstall(InventoryGameSource source)
    {
        return ValueTask.FromResult(true);
    }
}
