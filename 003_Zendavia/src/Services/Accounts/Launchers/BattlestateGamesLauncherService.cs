/*
 * Detects a locally installed Battlestate Games launcher, lists the games it manages, and opens
 * the launcher or a web page for them. GetLauncherIsInstalled looks for the launcher executable in
 * uninstall registry entries, then in the launcher settings file, then in fixed folder guesses. It
 * also resolves the settings, logs and games folders, and stores everything in fields that later
 * calls depend on. GetAllGames re-checks that the executable exists and asks BsgLibraryScanner for
 * entries. It then registers the settings and install folders with Watch, keeps earlier entries
 * for games whose metadata could not be read, and picks a poll interval from install progress.
 * Launch and in-launcher store requests only start the launcher, while browser requests fall back
 * to fixed sites chosen by game id.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Services.Accounts.Launchers.Battlestate;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;

namespace Zendavia.Services.Accounts.Launchers;

public class BattlestateGamesLauncherService : WatchedLauncherService<LauncherGame>, IBattlestateGamesLauncherService
{
    /// <summary>
    /// File names handed to WatchedFolder for the launcher's settings folder, which is watched
    /// without subdirectories.
    /// </summary>
    private static readonly IReadOnlyList<string> _settingsFiles = [
        "settings",
    ];

    /// <summary>
    /// File name watched in every games folder, including subdirectories, so changes to an
    /// install's consistency data reach the watcher.
    /// </summary>
    private static readonly IReadOnlyList<string> _installFiles = [
        "ConsistencyInfo",
    ];

    /// <summary>
    /// Poll interval GetAllGames uses when no game is installing or paused; otherwise the base
    /// PollInterval is used.
    /// </summary>
    private static readonly TimeSpan _recheckInterval = TimeSpan.FromSeconds(15);

    private const string LauncherExecutableName = "BsgLauncher.exe";

    /// <summary>
    /// Both the native and the 32-bit redirected Uninstall paths are searched under each hive and
    /// view by FindLauncherFromUninstallRegistry.
    /// </summary>
    private static readonly string[] LauncherUninstallRegistryPaths =
    [
        @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
        @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall",
    ];

    private readonly BsgLibraryScanner _scanner;
    private string? _launcherExecutablePath;
    private BsgFiles? _files;
    /// <summary>
    /// Volatile so reads through DetectedGamesAreComplete see the latest value written by
    /// GetAllGames; it starts true and turns false after a scan reports any unreadable game.
    /// </summary>
    private volatile bool _detectedGamesAreComplete = true;

    public BattlestateGamesLauncherService(
        [FromKeyedServices(LibraryType.Local)] Stores.ILibraryStore libraryStore,
        ILogger<BattlestateGamesLauncherService> logger,
        IBrowserLauncher browserLauncher,
        ILocalLibraryService localLibraryService,
        TimeProvider timeProvider,
        IMainThreadDispatcher mainThreadDispatcher)
        : base(libraryStore, logger, browserLauncher, localLibraryService, timeProvider, mainThreadDispatcher)
    {
        _scanner = new BsgLibraryScanner(logger);
    }

    public override long ProductSourceId => 11;

    public override string ProductSourceInternalName => "Battlestate";

    protected override bool InstallsOnLaunch => true;

    protected override bool DetectedGamesAreComplete => _detectedGamesAreComplete;

    protected override bool GetLauncherIsInstalled()
    {
        // Both fields are refreshed on every call; FindFiles runs even when no executable was
        // found, and then only drive-based games folders are considered.
        _launcherExecutablePath = FindLauncher();
        _files = FindFiles(_launcherExecutablePath);
        return _launcherExecutablePath is not null;
    }

    /// <summary>
    /// The attribute lets callers treat _launcherExecutablePath as non-null after a true result;
    /// the file must still exist, so a launcher removed after detection makes later calls return
    /// false or empty.
    /// </summary>
    [MemberNotNullWhen(true, nameof(_launcherExecutablePath))]
    protected override bool ConfirmLauncherIsInstalled()
    {
        return base.ConfirmLauncherIsInstalled() && !string.IsNullOrWhiteSpace(_launcherExecutablePath) && File.Exists(_launcherExecutablePath);
    }

    protected virtual BsgFiles FindFiles(string? launcherExecutablePath)
    {
        // Logs live under local application data, while the settings file comes from roaming
        // application data through SettingsFile.
        string? logsFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Battlestate Games",
            "BsgLauncher",
            "Logs");

        return new BsgFiles(
            SettingsFile(),
            logsFolder,
            DefaultGamesFolders(launcherExecutablePath));
    }

    /// <summary>
    /// Builds the candidate games folders: first the parent of the launcher's folder, then two
    /// fixed layouts on each ready drive. For a launcher at D:\Battlestate
    /// Games\BsgLauncher\BsgLauncher.exe, the first entry is D:\Battlestate Games, which the D:
    /// drive also yields. Distinct with a case-insensitive comparer keeps one copy, and folders
    /// that do not exist are dropped.
    /// </summary>
    private static List<string> DefaultGamesFolders(string? launcherExecutablePath)
    {
        var paths = new List<string>();

        if (launcherExecutablePath != null)
        {
            // GetDirectoryName returns null for a root path; the empty-string fallback and the
            // null-conditional keep that case from adding anything.
            var launcherRoot = Directory.GetParent(Path.GetDirectoryName(launcherExecutablePath) ?? "")?.FullName;
            if (launcherRoot != null)
            {
                paths.Add(launcherRoot);
            }
        }

        foreach (var drive in DriveInfo.GetDrives())
        {
            // A drive whose status or root cannot be read is skipped instead of aborting the whole
            // lookup.
            try
            {
                if (!drive.IsReady)
                {
                    continue;
                }

                paths.Add(Path.Combine(drive.RootDirectory.FullName, "Battlestate Games"));
                paths.Add(Path.Combine(drive.RootDirectory.FullName, "Games", "Battlestate Games"));
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
            }
        }

        return paths.Where(Directory.Exists).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
    }

    protected virtual string? FindLauncher()
    {
        // Candidates in priority order: the uninstall registry entry, the path recorded in the
        // settings file, the default folder under both Program Files locations, then that folder
        // at the root of each fixed or removable drive. The registry and settings lookups both run
        // when the array is built. The first candidate that exists wins, and File.Exists returns
        // false for null candidates.
        IEnumerable<string> candidatePaths = new[]
        {
            FindLauncherFromUninstallRegistry(),
            _scanner.FindLauncherFromSettings(SettingsFile()),
        }.Concat(new[]
        {
            Environment.SpecialFolder.ProgramFilesX86,
            Environment.SpecialFolder.ProgramFiles,
        }.Select(folder => Path.Combine(
            Environment.GetFolderPath(folder),
            "Battlestate Games",
            "BsgLauncher",
            LauncherExecutableName)))
        .Concat(DriveInfo.GetDrives()
        .Where(drive => drive.DriveType is DriveType.Fixed or DriveType.Removable)
        .Select(drive => Path.Combine(
            drive.RootDirectory.FullName,
            "Battlestate Games",
            "BsgLauncher",
            LauncherExecutableName)));

        return candidatePaths.FirstOrDefault(File.Exists);
    }

    protected virtual bool IsLauncherRunning()
    {
        // The process name is the executable name without .exe; every returned Process is disposed
        // in finally because only the count is needed.
        Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(LauncherExecutableName));
        try
        {
            return processes.Length > 0;
        }
        finally
        {
            foreach (Process process in processes)
            {
                process.Dispose();
            }
        }
    }

    protected override Dictionary<string, LauncherGame> GetAllGames()
    {
        // Returns an empty result when the executable is gone or GetLauncherIsInstalled has not
        // yet filled _files.
        if (!ConfirmLauncherIsInstalled() || _files is not { } files)
        {
            return [];
        }

        var settingsFolder = new WatchedFolder(
            Path.GetDirectoryName(files.SettingsFile)!,
            _settingsFiles,
            IncludeSubdirectories: false);
        // The settings folder is registered before scanning, then registered again together with
        // the install folders the scan reports.
        Watch([settingsFolder]);

        // The scan result supplies the entries, the games folders to watch and the ids whose
        // install metadata could not be read.
        BsgScan scan = _scanner.Scan(files, IsLauncherRunning());

        // Folders that disappeared since the scan are skipped; each remaining one is watched
        // recursively for ConsistencyInfo.
        IEnumerable<WatchedFolder> watchedInstallFolders = scan.GamesFolders
            .Where(Directory.Exists)
            .Select(gamesFolder => new WatchedFolder(gamesFolder, _installFiles, IncludeSubdirectories: true));
        Watch(watchedInstallFolders.Prepend(settingsFolder));

        // Keyed case-insensitively by game id; two entries whose ids differ only in case would
        // make ToDictionary throw.
        Dictionary<string, LauncherGame> games = scan.Entries.ToDictionary(
            entry => entry.GameId,
            ToLauncherGame,
            StringComparer.OrdinalIgnoreCase);

        // Reported through DetectedGamesAreComplete; it stays false while any game's metadata is
        // unreadable.
        _detectedGamesAreComplete = scan.UnreadableGameIds.Count == 0;

        // Preserve already-detected games whose install metadata becomes unreadable temporarily.
        foreach (string gameId in scan.UnreadableGameIds)
        {
            // Games unreadable on their first scan have no earlier entry and keep the unnamed one
            // the scan gave them.
            if (AllGames.TryGetValue(gameId, out LauncherGame? previousGame))
            {
                games[gameId] = previousGame;
            }
        }

        // Installing or paused games switch polling to the base PollInterval; otherwise the
        // 15-second recheck interval applies.
        bool anyGameInProgress = games.Values.Any(static game =>
            game.InstallStatus is InstallStatus.Installing or InstallStatus.Paused);
        PollEvery(anyGameInProgress ? PollInterval : _recheckInterval);

        return games;
    }

    protected override ValueTask<bool> LaunchGame(InventoryGameSource source)
    {
        // Launching only opens the launcher, and the game id must be one found by the last scan.
        if (!ConfirmLauncherIsInstalled() || !AllGames.ContainsKey(source.InstallationId))
        {
            return ValueTask.FromResult(false);
        }

        StartLauncher();
        return ValueTask.FromResult(true);
    }

    protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source)
    {
        // Any id the scanner recognizes is accepted, installed or not, and the request is served
        // by starting the launcher.
        if (!ConfirmLauncherIsInstalled() || !BsgLibraryScanner.IsKnownGame(source.InstallationId))
        {
            return ValueTask.FromResult(false);
        }

        StartLauncher();
        return ValueTask.FromResult(true);
    }

    protected override async Task<bool> OpenStorePageInBrowser(InventoryGameSource source)
    {
        // The base implementation is tried first; the fixed sites below are a fallback matched on
        // the lowercased installation id.
        if (await base.OpenStorePageInBrowser(source))
        {
            return true;
        }

        Uri? uri = source.InstallationId.ToLowerInvariant() switch
        {
            "eft" => new Uri("https://www.escapefromtarkov.com/"),
            "eft-arena" => new Uri("https://arena.tarkov.com/"),

            _ => null
        };

        if (uri == null)
        {
            return false;
        }

        await _browserLauncher.OpenAsync(uri);
        return true;
    }

    protected override async Task OpenGenericPageInBrowser()
    {
        var uri = new Uri("https://www.escapefromtarkov.com/");
        await _browserLauncher.OpenAsync(uri);
    }

    /// <summary>
    /// Returns a path under roaming application data whether or not the file exists.
    /// </summary>
    private static string? SettingsFile()
    {
        string? appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        return Path.Combine(appDataFolder, "Battlestate Games", "BsgLauncher", "settings");
    }

    private static LauncherGame ToLauncherGame(BsgLibraryEntry entry) => new()
    {
        InstallationId = entry.GameId,
        Name = entry.Name,
        FilePath = entry.ExecutablePath,
        InstallStatus = entry.InstallStatus,
        InstallProgress = entry.InstallProgress,
        Platform = UnflaggedGamePlatformType.Battlestate,
    };

    /// <summary>
    /// Callers check ConfirmLauncherIsInstalled first, so this throws only when the file disappears
    /// between the two checks.
    /// </summary>
    private void StartLauncher()
    {
        if (!ConfirmLauncherIsInstalled())
        {
            throw new InvalidOperationException("The Battlestate Games Launcher executable could not be found.");
        }

        // Shell execution starts the launcher from its own folder; the returned Process, possibly
        // null, is disposed at once because it is not tracked.
        using var _ = Process.Start(new ProcessStartInfo
        {
            FileName = _launcherExecutablePath,
            WorkingDirectory = Path.GetDirectoryName(_launcherExecutablePath),
            UseShellExecute = true,
        });
    }

    /// <summary>
    /// Searches current-user before local-machine, and within each the 64-bit view before the
    /// 32-bit one. It returns the first launcher path found under any Uninstall key.
    /// </summary>
    private string? FindLauncherFromUninstallRegistry()
    {
        RegistryHive[] hives = [RegistryHive.CurrentUser, RegistryHive.LocalMachine];
        RegistryView[] views = [RegistryView.Registry64, RegistryView.Registry32];

        foreach (RegistryHive hive in hives)
        {
            foreach (RegistryView view in views)
            {
                using RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view);

                foreach (string uninstallKeyPath in LauncherUninstallRegistryPaths)
                {
                    using RegistryKey? uninstallKey = baseKey.OpenSubKey(uninstallKeyPath);
                    if (uninstallKey is null)
                    {
                        continue;
                    }

                    string? launcherPath = FindLauncherInUninstallKey(uninstallKey);

                    if (launcherPath is not null)
                    {
                        return launcherPath;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Only subkeys whose DisplayName mentions the launcher are considered. For each, the
    /// DisplayIcon path is used if it names BsgLauncher.exe. Failing that, InstallLocation joined
    /// with the executable name is tried, then the executable next to the uninstaller. Each
    /// candidate must exist; otherwise the next subkey is tried.
    /// </summary>
    private static string? FindLauncherInUninstallKey(RegistryKey uninstallKey)
    {
        foreach (string subKeyName in uninstallKey.GetSubKeyNames())
        {
            using RegistryKey? key = uninstallKey.OpenSubKey(subKeyName);
            if (key is null)
            {
                continue;
            }

            string? displayName = key.GetValue("DisplayName") as string;
            if (string.IsNullOrWhiteSpace(displayName) ||
                !displayName.Contains("Battlestate Games Launcher", StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            string? displayIconPath = NormalizeExecutablePath(key.GetValue("DisplayIcon") as string);
            if (displayIconPath is not null
                && Path.GetFileName(displayIconPath).Equals(LauncherExecutableName, StringComparison.OrdinalIgnoreCase)
                && File.Exists(displayIconPath))
            {
                return displayIconPath;
            }

            string? installLocation = key.GetValue("InstallLocation") as string;
            if (!string.IsNullOrWhiteSpace(installLocation))
            {
                // InstallLocation may be quoted or padded, so whitespace and quotes are trimmed
                // before joining.
                string candidatePath = Path.Combine(installLocation.Trim().Trim('"'), LauncherExecutableName);
                if (File.Exists(candidatePath))
                {
                    return candidatePath;
                }
            }

            string? uninstallString = NormalizeExecutablePath(key.GetValue("UninstallString") as string);
            if (uninstallString is not null)
            {
                string? folder = Path.GetDirectoryName(uninstallString);
                if (!string.IsNullOrWhiteSpace(folder))
                {
                    string candidatePath = Path.Combine(folder, LauncherExecutableName);
                    if (File.Exists(candidatePath))
                    {
                        return candidatePath;
                    }
                }
            }
        }

        return null;
    }

    private static string? NormalizeExecutablePath(string? rawValue)
    {
        if (string.IsNullOrWhiteSpace(rawValue))
        {
            return null;
        }

        // Environment variables such as %ProgramFiles% are expanded before parsing.
        string value = Environment.ExpandEnvironmentVariables(rawValue.Trim());

        if (value.StartsWith('"'))
        {
            int closingQuoteIndex = value.IndexOf('"', startIndex: 1);
            if (closingQuoteIndex > 1)
            {
                return value[1..closingQuoteIndex];
            }
        }

        int exeIndex = value.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
        if (exeIndex < 0)
        {
            return null;
        }

        return value[..(exeIndex + 4)].Trim().Trim('"');
    }
}
