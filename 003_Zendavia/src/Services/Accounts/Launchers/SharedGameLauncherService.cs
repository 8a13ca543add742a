/*
 * Combines every launcher service behind one interface, keyed case-insensitively by internal name,
 * and routes each call to the service named by the source. Default services are always present;
 * optional ones join only when their flag in the "lormedor-launchers" group is true. Configuration
 * runs under a one-permit semaphore and is retried on later calls until the flags resolve. Bulk
 * operations visit each current service in turn and log a failing service without stopping the
 * rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers;

public class SharedGameLauncherService : ISharedGameLauncherService, IReportsNewGames {
	private readonly Microsoft.Extensions.Logging.ILogger _logger;
	private readonly IAccountProductHistoryService _accountProductHistoryService;
	private readonly IFeatureFlagService _featureFlagService;
	private readonly IReadOnlyList<IGameLauncherService> _defaultServices;
	/// <summary>
	/// Keyed by feature flag name, not by the service's internal name.
	/// </summary>
	private readonly IReadOnlyDictionary<string, IGameLauncherService> _optionalServices;
	/// <summary>
	/// Set only after the flags resolved; while false, each ensure call tries again.
	/// </summary>
	private bool _isConfigured;
	/// <summary>
	/// Lets a later configuration initialize services that were enabled after the first
	/// initialization.
	/// </summary>
	private bool _launchersHaveInitialized;
	private readonly SemaphoreSlim _configurationGate = new(1, 1);
	/// <summary>
	/// Replaced as a whole dictionary rather than edited, so a loop that has already read the field
	/// keeps using the old dictionary.
	/// </summary>
	private Dictionary<string, IGameLauncherService> _services = new(StringComparer.OrdinalIgnoreCase);

	public long ProductSourceId { get; } = -1;
	public string ProductSourceInternalName { get; } = String.Empty;

	public SharedGameLauncherService(
		Microsoft.Extensions.Logging.ILogger<SharedGameLauncherService> logger,
		IBattleNetLauncherService battleNetService,
		IEpicLauncherService epicService,
		IGeForceNowLauncherService geForceNowService,
		IZendaviaLauncherService zendaviaService,
		ISteamLauncherService steamService,
		IXboxCloudLauncherService xboxCloudService,
		IXboxLauncherService xboxService,
		IBattlestateGamesLauncherService battlestateGamesLauncherService,
		IRiotGamesLauncherService riotGamesLauncherService,
		IGogGalaxyLauncherService gogGalaxyLauncherService,
		IUbisoftConnectLauncherService ubisoftConnectLauncherService,
		IAccountProductHistoryService accountProductHistoryService,
		IFeatureFlagService featureFlagService
	) {
		_logger = logger;
		_accountProductHistoryService = accountProductHistoryService;
		_featureFlagService = featureFlagService;

		_defaultServices = [
			battleNetService,
			epicService,
			geForceNowService,
			zendaviaService,
			steamService,
			xboxCloudService,
			xboxService,
		];

		_optionalServices = new Dictionary<string, IGameLauncherService> {
			["LormeDor.BsgLauncher"] = battlestateGamesLauncherService,
			["LormeDor.RiotLauncher"] = riotGamesLauncherService,
			["LormeDor.GogLauncher"] = gogGalaxyLauncherService,
			["LormeDor.UbisoftLauncher"] = ubisoftConnectLauncherService,
		};

		// Until the flags resolve, only the default services can be used.
		AddServices(_services, _defaultServices);

		// Optional services are subscribed even while disabled, so their new-game events are still
		// forwarded with this object as sender.
		foreach (var service in _defaultServices.Concat(_optionalServices.Values).OfType<IReportsNewGames>())
			service.NewGamesFound += (_, _) => NewGamesFound?.Invoke(this, EventArgs.Empty);
	}

	public event EventHandler? NewGamesFound;

	public bool LauncherIsInstalled {
		get;
	}

	public Task EnsureLaunchersConfiguredAsync() => EnsureLaunchersConfiguredAsync(initializeNewlyAddedServices: true);

	/// <summary>
	/// With force, the flags are always reread, and a flag failure clears _isConfigured so later
	/// ensure calls retry. Without force, newly added services are not initialized separately,
	/// because the full initialization below covers them.
	/// </summary>
	public async Task InitializeLaunchersAsync(bool force = false) {
		if (force) {
			await _configurationGate.WaitAsync().ConfigureAwait(false);
			try {
				_isConfigured = await ConfigureOptionalLaunchersAsync().ConfigureAwait(false);
			} finally {
				_configurationGate.Release();
			}
		}
		else {
			await EnsureLaunchersConfiguredAsync(initializeNewlyAddedServices: false).ConfigureAwait(false);
		}

		// Launcher services are not standardized enough for their initialization methods to be async
		await Task.Run(() => InitializeAsync(force)).ConfigureAwait(false);
		_launchersHaveInitialized = true;
	}

	/// <summary>
	/// The check outside the lock is a fast path; the check inside it stops a second waiter from
	/// configuring again.
	/// </summary>
	private async Task EnsureLaunchersConfiguredAsync(bool initializeNewlyAddedServices) {
		if (_isConfigured) return;

		await _configurationGate.WaitAsync().ConfigureAwait(false);
		try {
			if (_isConfigured) return;

			// Kept before the swap so newly enabled services can be found by comparing keys.
			var previousServices = _services;
			if (!await ConfigureOptionalLaunchersAsync().ConfigureAwait(false)) return;

			_isConfigured = true;

			// Before the first full initialization, new services are skipped here because
			// InitializeLaunchersAsync will reach them.
			if (initializeNewlyAddedServices && _launchersHaveInitialized)
				InitializeNewlyAddedServices(previousServices);
		} finally {
			_configurationGate.Release();
		}
	}

	public bool SupportsLauncher(string internalName) => _services.ContainsKey(internalName);

	/// <summary>
	/// Runs synchronously. Exceptions thrown during each call are logged and the loop continues
	/// with the next service.
	/// </summary>
	public void InitializeAsync(bool force = false) {
		foreach (var service in _services.Values) {
			try {
				service.InitializeAsync(force);
			} catch (Exception e) {
				_logger.LogError(e, "Failed to initialize launcher service for '{InternalName}'", service.ProductSourceInternalName);
			}
		}
	}

	/// <summary>
	/// Services are awaited one after another; a service that throws adds nothing to the list.
	/// </summary>
	public async ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements() {
		var mergedResult = new List<CreateEntitlementDto>();
		foreach (var service in _services.Values) {
			try {
				mergedResult.AddRange(await service.ExtractNewEntitlements());
			} catch (Exception e) {
				_logger.LogError(e, "Failed to extract new entitlements for '{InternalName}'", service.ProductSourceInternalName);
			}
		}
		return mergedResult;
	}

	public async Task UpdateInventoryGameInstallationStatuses() {
		foreach (var service in _services.Values) {
			try {
				await service.UpdateInventoryGameInstallationStatuses();
			} catch (Exception e) {
				_logger.LogError(e, "Failed to update installation statuses for '{InternalName}'", service.ProductSourceInternalName);
			}
		}
	}

	/// <summary>
	/// Cancellation is checked before each service and passed on only when the session token is
	/// cancelled. Any other OperationCanceledException is logged like other errors.
	/// </summary>
	public async Task SyncLocalOnlyGamesAsync(CancellationToken sessionToken) {
		foreach (var service in _services.Values) {
			sessionToken.ThrowIfCancellationRequested();
			try {
				await service.SyncLocalOnlyGamesAsync(sessionToken);
			} catch (OperationCanceledException) when (sessionToken.IsCancellationRequested) {
				throw;
			} catch (Exception e) {
				_logger.LogError(e, "Failed to sync local-only games for '{InternalName}'", service.ProductSourceInternalName);
			}
		}
	}

	/// <summary>
	/// The "launched" record is created even when the call ends up opening the store, or when the
	/// lookup below throws.
	/// </summary>
	public ValueTask LaunchGameOrOpenStore(InventoryGameSource source) {
		// Never awaited so that the launch can proceed while the record posts in the background
		_accountProductHistoryService.Create(new() {
			ProductId = source.ProductId,
			ActionType = "launched"
		}).SafeFireAndForget();
		return GetLauncherService(source.InternalName).LaunchGameOrOpenStore(source);
	}

	public ValueTask LaunchFromLibrary(InventoryGameSource source) {
		return GetLauncherService(source.InternalName).LaunchFromLibrary(source);
	}

	public ValueTask<Boolean> Uninstall(InventoryGameSource source) {
		return GetLauncherService(source.InternalName).Uninstall(source);
	}

	/// <summary>
	/// Returns false and resets to the default services when the flags cannot be read. A flag that
	/// is missing or false leaves its service out.
	/// </summary>
	private async Task<bool> ConfigureOptionalLaunchersAsync() {
		IReadOnlyDictionary<string, bool> flags;
		try {
			flags = await _featureFlagService.GetGroup("lormedor-launchers").ConfigureAwait(false);
		} catch (Exception ex) {
			// On failure, fall back to an all-default set of services for now and retry resolving feature
			// flags on subsequent refreshes
			_logger.LogError(ex, "Failed to resolve feature flags for launcher group '{FeatureFlagGroup}'", "lormedor-launchers");
			_services = CreateDefaultServiceDictionary();
			return false;
		}

		var services = CreateDefaultServiceDictionary();

		// Services that are not in _optionalServices are not gated behind a feature flag,
		// so to not override them, only read the flag for those that are gated
		foreach (var (internalName, service) in _optionalServices) {
			if (flags.TryGetValue(internalName, out var enabled) && enabled)
				services[service.ProductSourceInternalName] = service;
		}

		_services = services;
		return true;
	}

	private Dictionary<string, IGameLauncherService> CreateDefaultServiceDictionary() {
		var services = new Dictionary<string, IGameLauncherService>(StringComparer.OrdinalIgnoreCase);
		AddServices(services, _defaultServices);
		return services;
	}

	/// <summary>
	/// Only names that are new since the previous dictionary are initialized; services that were
	/// removed are simply dropped.
	/// </summary>
	private void InitializeNewlyAddedServices(IReadOnlyDictionary<string, IGameLauncherService> previousServices) {
		foreach (var (internalName, service) in _services) {
			if (previousServices.ContainsKey(internalName))
				continue;

			try {
				service.InitializeAsync(force: false);
			} catch (Exception e) {
				_logger.LogError(e, "Failed to initialize newly enabled launcher service for '{InternalName}'", service.ProductSourceInternalName);
			}
		}
	}

	/// <summary>
	/// A later service with the same internal name replaces the earlier one.
	/// </summary>
	private static void AddServices(Dictionary<string, IGameLauncherService> target, IEnumerable<IGameLauncherService> services) {
		foreach (var service in services)
			target[service.ProductSourceInternalName] = service;
	}

	/// <summary>
	/// Unknown names throw, including an optional launcher whose flag is off.
	/// </summary>
	private IGameLauncherService GetLauncherService(string internalName) {
		if (!_services.TryGetValue(internalName, out var service))
			throw new ArgumentException("Attempted to resolve an IGameLauncherService for an invalid launcher: '" + internalName + "'", nameof(internalName));
		return service;
	}
}
