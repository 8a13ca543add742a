/*
 * Common contract for a game launcher integration. It covers whether the launcher is installed and
 * the product source it maps to. It also extracts new entitlements, refreshes installation status,
 * syncs local-only games, and launches or uninstalls a game source.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Launchers;

public interface IGameLauncherService
{
    bool LauncherIsInstalled { get; }
    long ProductSourceId { get; }
    string ProductSourceInternalName { get; }

    /// <summary>
    /// Returns void, so callers have nothing to await; force defaults to false.
    /// </summary>
    public void InitializeAsync(bool force = false);

    public ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements();

    public Task UpdateInventoryGameInstallationStatuses();
    /// <summary>
    /// Takes a session token that can cancel the sync.
    /// </summary>
    public Task SyncLocalOnlyGamesAsync(System.Threading.CancellationToken sessionToken);

    public ValueTask LaunchGameOrOpenStore(InventoryGameSource source);

    public ValueTask LaunchFromLibrary(InventoryGameSource source);

    public ValueTask<bool> Uninstall(InventoryGameSource source);
    
}
