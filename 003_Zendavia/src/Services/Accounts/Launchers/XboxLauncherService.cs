/*
 * Finds Xbox app install folders by reading the .GamingRoot file at the root of each ready fixed
 * drive, watches those folders, and builds the game list by scanning them together with Gaming
 * Services' registry record of unfinished installs. GetLauncherIsInstalled refreshes the folder
 * list that ConfirmLauncherIsInstalled and GetAllGames depend on, so it has to run before them.
 * GetAllGames also sets how often the base class polls: the base interval while the registry can't
 * be read or a game is installing or paused, the slower idle interval otherwise. Games launch
 * through explorer's shell:appsFolder using their app user model id. Store pages open in the
 * Microsoft Store when its package is registered.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Services.Accounts.Launchers.Xbox;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using System.Diagnostics;

namespace Zendavia.Services.Accounts.Launchers;

public class XboxLauncherService : WatchedLauncherService<XboxGame>, IXboxLauncherService
{
	/// The file at a drive's root that lists the install folders on that drive.
	private const string _gamingRootFile = ".GamingRoot";

	/// Where Gaming Services tracks installs that haven't finished.
	private const string _streamingTrackingKey = @"SOFTWARE\Microsoft\GamingServices\StreamingTracking";

	/// <summary>
	/// Six times the base five-second poll, used when there are no folders or nothing is in
	/// progress.
	/// </summary>
	private static readonly TimeSpan _idlePollInterval = TimeSpan.FromSeconds(30);

	/// Every file in the install folders.
	private static readonly IReadOnlyList<string> _watchedFiles = ["*"];

	private readonly XboxLibraryScanner _scanner;

	/// <summary>
	/// Empty until GetLauncherIsInstalled runs, which keeps ConfirmLauncherIsInstalled false and
	/// GetAllGames returning nothing.
	/// </summary>
	private IReadOnlyList<string> _installFolders = [];

	/// Each `StreamingTracking` entry's `Data`, by the product id after the `#` in the
	/// entry's name, kept from the last read that succeeded.
	private IReadOnlyDictionary<Guid, byte[]> _lastUnfinishedInstalls = new Dictionary<Guid, byte[]>();

	public XboxLauncherService(
		[FromKeyedServices(LibraryType.Local)] ILibraryStore libraryStore,
		ILogger<XboxLauncherService> logger,
		IBrowserLauncher browserLauncher,
		ILocalLibraryService localLibraryService,
		TimeProvider timeProvider,
		IMainThreadDispatcher mainThreadDispatcher
	) : base(libraryStore, logger, browserLauncher, localLibraryService, timeProvider, mainThreadDispatcher) => _scanner = new XboxLibraryScanner(logger);

	public override long ProductSourceId => 5;

	public override string ProductSourceInternalName => nameof(UnflaggedGamePlatformType.Xbox);

	protected override bool GetLauncherIsInstalled()
	{
		_installFolders = FindInstallFolders();
		return _installFolders.Count > 0;
	}

	/// Seam for tests.
	protected virtual IReadOnlyList<string> FindInstallFolders()
	{
		var folders = new List<string>();

		// Only fixed drives that report ready are read, so removable and network drives are
		// skipped.
		foreach (var drive in DriveInfo.GetDrives().Where(drive => drive.DriveType == DriveType.Fixed && drive.IsReady)) {
			string root = Path.Combine(drive.RootDirectory.FullName, _gamingRootFile);

			try {
				if (!File.Exists(root))
					continue;

				using var stream = File.OpenRead(root);
				// Each listed folder is joined to its own drive's root, so an entry X read on
				// drive D becomes D:\X.
				folders.AddRange(XboxGamingRootReader.Read(stream).Select(folder => Path.Combine(drive.RootDirectory.FullName, folder)));
			} catch (Exception exception) when (exception is InvalidDataException or IOException or UnauthorizedAccessException) {
				// Other drives still point at folders worth watching.
				_logger.LogWarning(exception, "Skipped unreadable {File} on drive {Drive}", _gamingRootFile, drive.Name);
			}
		}

		return folders;
	}

	/// Seam for tests. `null` when the hive cannot be read — the caller keeps the last
	/// reading in that case rather than concluding a read that could not happen found
	/// nothing in progress.
	protected virtual IReadOnlyDictionary<Guid, byte[]>? ReadUnfinishedInstalls()
	{
		var installs = new Dictionary<Guid, byte[]>();

		try {
			using var tracking = Registry.LocalMachine.OpenSubKey(_streamingTrackingKey);

			// A missing tracking key gives an empty list, so the result is an empty dictionary,
			// not null.
			foreach (string name in tracking?.GetSubKeyNames() ?? []) {
				// Only reached when tracking returned subkey names, so it is non-null here.
				using var subKey = tracking!.OpenSubKey(name);

				if (subKey?.GetValue("Data") is not byte[] data)
					continue;

				// The id is the text after the last '#'. A name with no '#' has LastIndexOf -1, so
				// the whole name is parsed. Names that aren't GUIDs are skipped.
				if (Guid.TryParse(name[(name.LastIndexOf('#') + 1) ..], out var productId))
					installs[productId] = data;
			}
		} catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or System.Security.SecurityException) {
			_logger.LogWarning(exception, "Could not read Gaming Services install tracking");
			return null;
		}

		return installs;
	}

	/// <summary>
	/// Needs the base check and at least one install folder.
	/// </summary>
	protected override bool ConfirmLauncherIsInstalled() => base.ConfirmLauncherIsInstalled() && _installFolders.Count > 0;

	protected override Dictionary<string, XboxGame> GetAllGames()
	{
		// With no folders, the idle poll keeps running so a later refresh can look again.
		if (!ConfirmLauncherIsInstalled()) {
			PollEvery(_idlePollInterval);
			return [];
		}

		// Each call replaces the watched set, so folders dropped from .GamingRoot stop being
		// watched. Only the folders themselves are watched, not their subdirectories.
		Watch(_installFolders.Select(folder => new WatchedFolder(folder, _watchedFiles, IncludeSubdirectories: false)));

		var installs = ReadUnfinishedInstalls();
		// A failed read (null) keeps the previous data rather than treating every install as
		// finished.
		if (installs is not null)
			_lastUnfinishedInstalls = installs;

		var scanned = _scanner.Scan(_installFolders, _lastUnfinishedInstalls);

		var games = scanned.ToDictionary(entry => entry.StoreId, ToXboxGame, StringComparer.OrdinalIgnoreCase);

		// Poll more often while the install tracking couldn't be read or a game is
		// downloading, paused or being uninstalled.
		var working = installs is null || games.Values.Any(
			game => game.InstallStatus is InstallStatus.Installing or InstallStatus.Paused
		);

		// For example, one paused game gives 5 s, while all games installed with readable tracking
		// gives 30 s. PollEvery leaves the timer alone if the interval hasn't changed.
		PollEvery(working ? PollInterval : _idlePollInterval);

		return games;
	}

	protected override ValueTask<bool> LaunchGame(InventoryGameSource source)
	{
		// False when the store id isn't among the scanned games or its app user model id is null
		// or empty.
		if (AllGames.GetValueOrDefault(source.InstallationId) is not { AppUserModelId: { Length: > 0 } modelId })
			return ValueTask.FromResult(false);

		// Explorer resolves shell:appsFolder\ followed by the model id to the packaged app and
		// starts it.
		Process.Start(new ProcessStartInfo {
			FileName = "explorer.exe",
			Arguments = $@"shell:appsFolder\{modelId}",
			UseShellExecute = true,
		});

		return ValueTask.FromResult(true);
	}

	protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source)
	{
		if (!IsMicrosoftStoreAvailable())
			return ValueTask.FromResult(false);

		// The ms-windows-store scheme opens the Store's product page for this store id.
		var uri = $"ms-windows-store://pdp/?productid={source.InstallationId}";
		Process.Start(new ProcessStartInfo { FileName = uri, UseShellExecute = true });

		return ValueTask.FromResult(true);
	}

	protected override async Task<bool> OpenStorePageInBrowser(InventoryGameSource source)
	{
		// The base class's browser page is tried first. Only if it returns false does the Xbox
		// store page open.
		if (await base.OpenStorePageInBrowser(source))
			return true;

		var url = new Uri($"https://www.xbox.com/games/store/game/{source.InstallationId}");
		await _browserLauncher.OpenAsync(url);

		return true;
	}

	protected override async Task OpenGenericPageInBrowser() => await _browserLauncher.OpenAsync(new Uri("https://www.xbox.com/apps/xbox-app-on-pc"));

	private static XboxGame ToXboxGame(XboxLibraryEntry entry) => new() {
		AppUserModelId = entry.AppUserModelId,
		InstallationId = entry.StoreId,
		InstallStatus = entry.InstallStatus,
		Name = entry.Name,
		Platform = UnflaggedGamePlatformType.Xbox,
	};

	/// <summary>
	/// Looks in the all-users Appx store for a Microsoft.WindowsStore_ package. Any error is logged
	/// and counts as not available, so the caller returns false.
	/// </summary>
	private bool IsMicrosoftStoreAvailable()
	{
		try {
			using var applications = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Appx\AppxAllUserStore\Applications");
			if (applications is null) return false;
			string[] packageNames = applications.GetSubKeyNames();

			// Look for the package family name (starts with Microsoft.WindowsStore_ and ends with _8wekyb3d8bbwe)
			return packageNames.Any(name =>
				name.StartsWith("Microsoft.WindowsStore_", StringComparison.OrdinalIgnoreCase) &&
				name.Contains("8wekyb3d8bbwe", StringComparison.OrdinalIgnoreCase)
			);
		} catch (Exception exception) {
			_logger.LogError(exception, "Encountered an error while checking Microsoft Store availability.");
			return false;
		}
	}
}
