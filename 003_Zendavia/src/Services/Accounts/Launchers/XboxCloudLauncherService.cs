/*
 * Cloud-streamed games are handled without anything on disk: the service reports no local games
 * and no new entitlements, marks each library source with this launcher's internal name as owned,
 * and plays a game by opening its cloud play page in the browser. No in-launcher store page
 * exists, so that request returns false.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers;

public class XboxCloudLauncherService : BaseLauncherService<LauncherGame>, IXboxCloudLauncherService
{
	public XboxCloudLauncherService(
		[FromKeyedServices(LibraryType.Local)] ILibraryStore libraryStore,
		ILogger<XboxCloudLauncherService> logger,
		IBrowserLauncher browserLauncher,
		ILocalLibraryService localLibraryService
	) : base(libraryStore, logger, browserLauncher, localLibraryService) {}

	// Overrides
	public override long ProductSourceId => 8;
	public override string ProductSourceInternalName => nameof(UnflaggedGamePlatformType.XboxCloud);

	public override ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements() {
		return ValueTask.FromResult(new List<CreateEntitlementDto>());
	}

	/// <summary>
	/// Owned rather than installed, since a streamed game is never on disk; sources of other
	/// launchers are left as they are.
	/// </summary>
	public override Task UpdateInventoryGameInstallationStatuses() {
		foreach (var source in _libraryStore.Games
			.SelectMany(inventoryGame => inventoryGame.Sources)
			.Where(source => source.InternalName == ProductSourceInternalName)
		)
			source.InstallStatus = InstallStatus.Owned;

		return Task.CompletedTask;
	}

	public override Task SyncLocalOnlyGamesAsync(CancellationToken sessionToken) => Task.CompletedTask;

	/// <summary>
	/// Reported as installed unconditionally, because playing needs only a browser.
	/// </summary>
	protected override bool GetLauncherIsInstalled() => true;

	protected override Dictionary<string, LauncherGame> GetAllGames() => [];

	/// <summary>
	/// Any exception from opening the page is swallowed and reported as a failed launch (false).
	/// </summary>
	protected override async ValueTask<bool> LaunchGame(InventoryGameSource source)
	{
		try {
			await OpenStorePageInBrowser(source);
		} catch {
			return false;
		}

		return true;
	}

	protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source) => ValueTask.FromResult(false);

	protected override async Task<bool> OpenStorePageInBrowser(InventoryGameSource source)
	{
		// The source's installation id goes straight into the play page path.
		var url = new Uri($"https://www.xbox.com/en-US/play/games/g/{source.InstallationId}");
		await _browserLauncher.OpenAsync(url);
		return true;
	}

	protected override async Task OpenGenericPageInBrowser()
	{
		var url = new Uri($"https://www.xbox.com/en-us/play");
		await _browserLauncher.OpenAsync(url);
	}
}
