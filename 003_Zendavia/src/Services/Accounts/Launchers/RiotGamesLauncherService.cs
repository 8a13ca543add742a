/*
 * Finds the Riot Client, turns Riot's metadata folder into a list of games, and starts games or
 * store pages through the client. GetLauncherIsInstalled caches the metadata and log folder paths
 * and the client path, and GetAllGames, LaunchGame and OpenStorePageInLauncher all depend on those
 * cached values. Each GetAllGames pass picks which folder to watch and how often to poll, and sets
 * the completeness flag that the base class reads. Games whose metadata cannot be read yet are
 * carried over from the previous list rather than dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Services.Accounts.Launchers.Riot;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace Zendavia.Services.Accounts.Launchers;

public class RiotGamesLauncherService : WatchedLauncherService<RiotGame>, IRiotGamesLauncherService {
	private const string RiotClientExecutableName = "RiotClientServices.exe";

	/// <summary>
	/// Glob patterns watched under the metadata folder and its subdirectories.
	/// </summary>
	private static readonly IReadOnlyList<string> _metadataFiles = ["*.ok", "*.product_settings.yaml", "*.update-status.json"];
	/// <summary>
	/// Poll interval when nothing is installing, or when the client is missing but the metadata
	/// still lists games.
	/// </summary>
	private static readonly TimeSpan _recheckInterval = TimeSpan.FromSeconds(15);

	private readonly RiotLibraryScanner _scanner;
	private readonly TimeProvider _time;

	string? _riotClientExecutablePath;
	RiotFiles? _files;
	/// <summary>
	/// Starts true. It becomes false while the client is missing but metadata lists games, or while
	/// a scan left a game that could not be carried over. The field is volatile, so each read sees
	/// the latest write without a lock.
	/// </summary>
	private volatile bool _detectedGamesAreComplete = true;

	public RiotGamesLauncherService(
		[FromKeyedServices(LibraryType.Local)] ILibraryStore libraryStore,
		ILogger<RiotGamesLauncherService> logger,
		IBrowserLauncher browserLauncher,
		ILocalLibraryService localLibraryService,
		TimeProvider timeProvider,
		IMainThreadDispatcher mainThreadDispatcher
	) : base(libraryStore, logger, browserLauncher, localLibraryService, timeProvider, mainThreadDispatcher) {
		_scanner = new RiotLibraryScanner(logger);
		_time = timeProvider;
	}

	public override long ProductSourceId => 12;
	public override string ProductSourceInternalName => "Riot";

	public override ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements() => ValueTask.FromResult(new List<CreateEntitlementDto>());

	/// <summary>
	/// Also refreshes the cached paths, so this must run before GetAllGames, which returns nothing
	/// until _files is set.
	/// </summary>
	protected override bool GetLauncherIsInstalled() {
		_files = FindFiles();
		_riotClientExecutablePath = FindRiotClient();
		return _riotClientExecutablePath is not null;
	}

	/// <summary>
	/// Also checks that the cached executable still exists, so a client removed after detection
	/// counts as not installed. After a true result, callers can pass the path without a null
	/// check.
	/// </summary>
	[MemberNotNullWhen(true, nameof(_riotClientExecutablePath))]
	protected override bool ConfirmLauncherIsInstalled() =>
		base.ConfirmLauncherIsInstalled() && _riotClientExecutablePath is not null && File.Exists(_riotClientExecutablePath);

	/// <summary>
	/// Only builds the paths (metadata under ProgramData, logs under local app data) and does not
	/// check that they exist.
	/// </summary>
	protected virtual RiotFiles FindFiles() {
		var metadata = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Riot Games", "Metadata");
		var logFolder = Path.Combine([
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
			"Riot Games",
			"Riot Client",
			"Logs",
			"Riot Client Logs"
		]);

		return new RiotFiles(metadata, logFolder);
	}

	/// <summary>
	/// Candidates passed in this order: each uninstall string and icon path from the registry, then
	/// the default client path on every fixed or removable drive. Some of these values can be null.
	/// </summary>
	protected virtual string? FindRiotClient() => RiotClientLocator.Find(
		Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Riot Games", "RiotClientInstalls.json"),
		UninstallCommands().Concat(
			DriveInfo.GetDrives()
				.Where(drive => drive.DriveType is DriveType.Fixed or DriveType.Removable)
				.Select(drive => Path.Combine(drive.RootDirectory.FullName, "Riot Games", "Riot Client", RiotClientExecutableName))),
		_logger
	);

	/// <summary>
	/// Current user is read before local machine, and the 64-bit view before the 32-bit view in
	/// each.
	/// </summary>
	private IEnumerable<string?> UninstallCommands() {
		foreach (var hive in new[] { RegistryHive.CurrentUser, RegistryHive.LocalMachine })
			foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
				foreach (var command in UninstallCommands(hive, view)) yield return command;
	}

	/// <summary>
	/// Each uninstall entry adds two values that may be null. A registry error ends this hive and
	/// view but keeps the values already collected.
	/// </summary>
	private List<string?> UninstallCommands(RegistryHive hive, RegistryView view) {
		var commands = new List<string?>();

		try {
			using var root = RegistryKey.OpenBaseKey(hive, view);
			using var uninstall = root.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
			// A missing Uninstall key gives an empty loop, so the inner OpenSubKey only runs when
			// uninstall is not null.
			foreach (var entryName in uninstall?.GetSubKeyNames() ?? []) {
				using var entry = uninstall.OpenSubKey(entryName);
				commands.Add(entry?.GetValue("UninstallString") as string);
				commands.Add(entry?.GetValue("DisplayIcon") as string);
			}
		}
		catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or SecurityException) {
			_logger.LogWarning(exception, "Skipped part of Windows' list of installed programs");
		}

		return commands;
	}

	protected override bool DetectedGamesAreComplete => _detectedGamesAreComplete;

	protected override Dictionary<string, RiotGame> GetAllGames() {
		var files = _files;
		// GetLauncherIsInstalled has not run yet, so there is nothing to scan.
		if (files is null) return new Dictionary<string, RiotGame>();

		if (!ConfirmLauncherIsInstalled()) {
			// No client and no recorded games: report a complete empty list and poll at the base
			// interval.
			if (!RiotLibraryScanner.RecordsInstalledGames(files.MetadataFolder)) {
				_detectedGamesAreComplete = true;
				PollEvery(PollInterval);
				return new Dictionary<string, RiotGame>();
			}

			// No client, but games are recorded (for example while the client reinstalls). Watch
			// the metadata, keep the previous list case-insensitively, and recheck every 15 s
			// without treating the list as final.
			Watch([new WatchedFolder(files.MetadataFolder, _metadataFiles, IncludeSubdirectories: true)]);
			_detectedGamesAreComplete = false;
			PollEvery(_recheckInterval);
			return new Dictionary<string, RiotGame>(AllGames, StringComparer.OrdinalIgnoreCase);
		}

		// Metadata lives under %ProgramData%, so a change to any of it gives delta-only coverage for
		// all of it; a quiet client never notices an install flipping to uninstalled unless it polls.
		Watch([new WatchedFolder(files.MetadataFolder, _metadataFiles, IncludeSubdirectories: true)]);

		var scan = _scanner.Scan(files, _time.GetUtcNow());
		// Ids are compared ignoring case. ToDictionary throws if two entries share an id.
		var games = scan.Entries.ToDictionary(
			entry => entry.GameId,
			ToRiotGame,
			StringComparer.OrdinalIgnoreCase
		);

		// Riot hasn't finished writing a game's metadata: keep what the library already knew rather than
		// dropping a real game, and don't settle on this snapshot - the next pass should finish reading it.
		foreach (var unreadable in scan.UnreadableGameIds)
			if (AllGames.TryGetValue(unreadable, out var previous)) games.TryAdd(unreadable, previous);
		// True only if every unreadable id was recovered. For example, with unreadable {a, b} and
		// only a known before, b is missing and the result is false. With no unreadable ids, All
		// returns true.
		_detectedGamesAreComplete = scan.UnreadableGameIds.All(games.ContainsKey);

		// A pending install or repair can't be watched, so keep checking until nothing is left to land.
		var pending = games.Values.Any(game => game.InstallStatus is InstallStatus.Installing);
		// One game in Installing uses the base PollInterval; otherwise polling happens every 15 s.
		PollEvery(pending ? WatchedLauncherService<RiotGame>.PollInterval : _recheckInterval);

		return games;
	}

	/// <summary>
	/// Only games already in AllGames can launch. True means the client process was asked to start,
	/// not that the game ran.
	/// </summary>
	protected override ValueTask<bool> LaunchGame(InventoryGameSource source) {
		if (!ConfirmLauncherIsInstalled() || !AllGames.TryGetValue(source.InstallationId, out var game))
			return ValueTask.FromResult(false);

		StartRiotClient(_riotClientExecutablePath, game.LaunchProduct);
		return ValueTask.FromResult(true);
	}

	/// <summary>
	/// The product comes from the installation id alone, so this works for games that are not
	/// installed.
	/// </summary>
	protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source) {
		if (!ConfirmLauncherIsInstalled() ||
			RiotLibraryScanner.ProductFor(source.InstallationId) is not { } product)
			return ValueTask.FromResult(false);

		StartRiotClient(_riotClientExecutablePath, product);
		return ValueTask.FromResult(true);
	}

	/// <summary>
	/// Falls back to the scanner's website for the id only when the base class opened nothing.
	/// </summary>
	protected override async Task<bool> OpenStorePageInBrowser(InventoryGameSource source) {
		if (await base.OpenStorePageInBrowser(source)) return true;
		if (RiotLibraryScanner.WebsiteFor(source.InstallationId) is not { } website) return false;

		await _browserLauncher.OpenAsync(website);
		return true;
	}

	protected override async Task OpenGenericPageInBrowser() {
		await _browserLauncher.OpenAsync(new Uri("https://www.riotgames.com/"));
	}

	/// <summary>
	/// Always targets the live patchline and runs from the client's folder through the shell.
	/// </summary>
	private static void StartRiotClient(string client, string product) => Process.Start(new ProcessStartInfo {
		FileName = client,
		Arguments = $"--launch-product={product} --launch-patchline=live",
		WorkingDirectory = Path.GetDirectoryName(client),
		UseShellExecute = true,
	});

	/// <summary>
	/// Platform is always Riot; the other fields are copied from the scan entry.
	/// </summary>
	private static RiotGame ToRiotGame(RiotLibraryEntry entry) => new() {
		InstallationId = entry.GameId,
		Name = entry.Name,
		LaunchProduct = entry.LaunchProduct,
		InstallStatus = entry.InstallStatus,
		InstallProgress = entry.InstallProgress,
		Platform = UnflaggedGamePlatformType.Riot,
	};
}
