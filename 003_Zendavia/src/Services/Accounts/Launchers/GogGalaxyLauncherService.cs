/*
 * Finds the GOG Galaxy client on Windows and exposes its locally installed and owned games so they
 * can be launched or opened in the store. GetLauncherIsInstalled searches the registry and fixed
 * folders for the client executable and stores it with the storage-file locations. GetAllGames
 * reads that shared state, watches the storage folder and asks the GogLibraryScanner for entries.
 * It also sets the polling interval, and on an incomplete scan it keeps the previous AllGames and
 * marks the result incomplete. The launch and store-page methods recheck the saved executable path
 * and look games up in AllGames before starting Galaxy, a shell URI or a browser search.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Services.Accounts.Launchers.Gog;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// Launcher for GOG Galaxy.
/// </summary>
public class GogGalaxyLauncherService(
    [FromKeyedServices(LibraryType.Local)]
    ILibraryStore libraryStore,
    ILogger<GogGalaxyLauncherService> logger,
    IBrowserLauncher browserLauncher,
    ILocalLibraryService localLibraryService,
    TimeProvider timeProvider,
    LormeDor.Core.Services.IMainThreadDispatcher mainThreadDispatcher
) : WatchedLauncherService<LauncherGame>(libraryStore, logger, browserLauncher, localLibraryService, timeProvider, mainThreadDispatcher),
    IGogGalaxyLauncherService
{
    /// <summary>
    /// The database, its write-ahead log and the jobs database; GetAllGames passes these names to
    /// Watch for the storage folder.
    /// </summary>
    private static readonly IReadOnlyList<string> _storageFiles = ["galaxy-2.0.db", "galaxy-2.0.db-wal", "jobs.db"];
    /// <summary>
    /// Both the native and the WOW6432Node uninstall roots are searched under every hive and view
    /// combination.
    /// </summary>
    private static readonly string[] UninstallRegistryPaths = ["SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall", "SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall"];
    /// <summary>
    /// Order matters: the current user is tried before the local machine, and the first path found
    /// wins.
    /// </summary>
    private static readonly RegistryHive[] RegistryHives = [RegistryHive.CurrentUser, RegistryHive.LocalMachine];
    private static readonly RegistryView[] RegistryViews = [RegistryView.Registry64, RegistryView.Registry32];
    /// <summary>
    /// Used as the retry delay when Galaxy is no longer confirmed but earlier games are kept, and
    /// as the poll interval when the storage folder does not exist yet.
    /// </summary>
    private static readonly TimeSpan _storageRecheckInterval = TimeSpan.FromSeconds(15);
    private const string GalaxyExecutableName = "GalaxyClient.exe";
    /// <summary>
    /// clientExecutable holds a full executable path, while client holds a folder that
    /// GetGalaxyExecutableFromPath searches.
    /// </summary>
    private const string GalaxyRegistryKey = "SOFTWARE\\GOG.com\\GalaxyClient\\paths";
    private const string GalaxyRegistryClientValue = "client";
    private const string GalaxyRegistryClientExecutableValue = "clientExecutable";
    /// <summary>
    /// Both commands are passed to Galaxy as the /command= value built by GameArguments.
    /// </summary>
    private const string RunGameCommand = "runGame";
    private const string OpenGameViewCommand = "launch";
    /// <summary>
    /// The product id is appended and the result is opened through the shell, for games that are
    /// owned but not installed.
    /// </summary>
    private const string InstallationScreenUri = "goggalaxy://installationscreen/";
    private readonly GogLibraryScanner _scanner = new(logger);

    private string? _galaxyExecutablePath;
    private GogFiles? _files;
    /// <summary>
    /// Volatile because the scan writes it and DetectedGamesAreComplete may be read from another
    /// thread; it starts true so that nothing is reported as incomplete before a scan.
    /// </summary>
    private volatile bool _detectedGamesAreComplete = true;

    public override long ProductSourceId => 13;

    public override string ProductSourceInternalName => "Gog";

    /// <summary>
    /// Always returns a new empty list, so this launcher never produces entitlements.
    /// </summary>
    public override ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements() => ValueTask.FromResult(new List<CreateEntitlementDto>());

    /// <summary>
    /// GOG Galaxy installs automatically when the user chooses Install.
    /// </summary>
    protected override bool InstallsOnLaunch => true;

    /// <summary>
    /// Whether the most recent local GOG scan reached a completed result.
    /// </summary>
    protected override bool DetectedGamesAreComplete => _detectedGamesAreComplete;

    protected override bool GetLauncherIsInstalled()
    {
        // Cleared first, so a thrown search leaves no stale path behind.
        _galaxyExecutablePath = null;
        try
        {
            _galaxyExecutablePath = FindGalaxy();
            // FindFiles only builds paths and does not check them, so _files is set even when no
            // executable is found.
            _files = FindFiles();
            if (_galaxyExecutablePath is null)
                _logger.LogDebug("GOG Galaxy was not detected on this machine.");

            return _galaxyExecutablePath is not null;
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "An unexpected error occurred while detecting GOG Galaxy.");
            _galaxyExecutablePath = null;
            return false;
        }
    }

    /// <summary>
    /// After a true result, callers may use _galaxyExecutablePath without a null check.
    /// </summary>
    [MemberNotNullWhen(true, nameof(_galaxyExecutablePath))]
    protected override bool ConfirmLauncherIsInstalled()
        => base.ConfirmLauncherIsInstalled()
           && !string.IsNullOrWhiteSpace(_galaxyExecutablePath)
           && SafeFileExists(_galaxyExecutablePath);

    /// <summary>
    /// Tries the dedicated Galaxy key, then uninstall entries, then fixed install folders, and the
    /// first non-null result wins.
    /// </summary>
    protected virtual string? FindGalaxy()
        => FindGalaxyFromDedicatedRegistryKey()
           ?? FindGalaxyFromUninstallRegistry()
           ?? FindGalaxyFromFallbackPaths();

    protected virtual GogFiles? FindFiles()
    {
        // On a typical Windows setup this resolves under C:\ProgramData, giving for example
        // C:\ProgramData\GOG.com\Galaxy\storage\galaxy-2.0.db.
        string galaxyDataFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "GOG.com",
            "Galaxy");

        return new GogFiles(
            GalaxyDatabase: Path.Combine(galaxyDataFolder, "storage", "galaxy-2.0.db"),
            JobsDatabase: Path.Combine(galaxyDataFolder, "storage", "jobs.db"),
            ClientLog: Path.Combine(galaxyDataFolder, "logs", "GalaxyClient.log")
        );
    }

    protected virtual bool IsGalaxyRunning()
    {
        // Process names are matched without the extension, so this looks for "GalaxyClient".
        var processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(GalaxyExecutableName));
        try
        {
            return processes.Length > 0;
        }
        finally
        {
            // Every Process returned is disposed, whether or not the check succeeds.
            foreach (var process in processes)
                process.Dispose();
        }
    }

    protected override Dictionary<string, LauncherGame> GetAllGames()
    {
        // When Galaxy is no longer confirmed, games already known are kept and rechecked after 15
        // seconds; with none known, an empty complete result is returned and null is passed to
        // PollEvery.
        if (!ConfirmLauncherIsInstalled() || _files is not { } files)
        {
            if (AllGames.Count > 0)
                return KeepLastScan(_storageRecheckInterval);

            _detectedGamesAreComplete = true;
            PollEvery(null);
            return [];
        }

        // The folder is only watched while it exists; otherwise an empty array is passed to Watch.
        string? storageFolder = Path.GetDirectoryName(files.GalaxyDatabase);
        bool storageFolderExists = storageFolder is not null && Directory.Exists(storageFolder);
        WatchedFolder[] watchedFolders = storageFolderExists
            ? [new WatchedFolder(storageFolder!, _storageFiles, false)]
            : [];
        Watch(watchedFolders);

        // The scanner is told whether Galaxy is running, since the client may be using the
        // databases it reads.
        var scan = _scanner.Scan(files, IsGalaxyRunning());
        // On an incomplete scan the previous game list is returned unchanged and the scan is
        // retried at PollInterval.
        if (!scan.Complete)
            return KeepLastScan(PollInterval);

        _detectedGamesAreComplete = true;
        // Keys ignore case, and product ids must be unique in the scan because ToDictionary throws
        // on a duplicate key.
        var games = scan.Entries.ToDictionary(entry => entry.ProductId, ToLauncherGame, StringComparer.OrdinalIgnoreCase);
        bool activeGamesPresent = games.Values.Any(game => game.InstallStatus is InstallStatus.Installing);

        // A game that is installing keeps polling at PollInterval; otherwise an existing storage
        // folder relies on the watcher (null), and a missing one is rechecked every 15 seconds.
        PollEvery(activeGamesPresent ? PollInterval : storageFolderExists ? null : _storageRecheckInterval);
        return games;
    }

    /// <summary>
    /// Marks the result incomplete, schedules the retry and returns a case-insensitive copy of
    /// AllGames rather than the same instance.
    /// </summary>
    private Dictionary<string, LauncherGame> KeepLastScan(TimeSpan retryAfter)
    {
        _detectedGamesAreComplete = false;
        PollEvery(retryAfter);
        return new Dictionary<string, LauncherGame>(AllGames, StringComparer.OrdinalIgnoreCase);
    }

    protected override ValueTask<bool> LaunchGame(InventoryGameSource source)
    {
        // The id must be a positive integer known from the last scan, and the game must be
        // Installed with an existing folder before Galaxy is asked to run it.
        if (!ConfirmLauncherIsInstalled()
            || !IsValidGogProductId(source.InstallationId)
            || !AllGames.TryGetValue(source.InstallationId, out var launcherGame)
            || launcherGame.InstallStatus != InstallStatus.Installed
            || !SafeDirectoryExists(launcherGame.FilePath))
        {
            return ValueTask.FromResult(false);
        }

        // For product id 123 in C:\G the arguments become /command=runGame /gameId=123
        // /path="C:\\G".
        StartGalaxy(GameArguments(RunGameCommand, source.InstallationId, launcherGame.FilePath!));
        return ValueTask.FromResult(true);
    }

    protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source)
    {
        if (!ConfirmLauncherIsInstalled() || !IsValidGogProductId(source.InstallationId))
            return ValueTask.FromResult(false);

        // Owned games open the install screen, known games with an existing folder open their game
        // view in Galaxy, and anything else just starts the client.
        var launcherGame = AllGames.GetValueOrDefault(source.InstallationId);
        if (launcherGame is not null && launcherGame.InstallStatus == InstallStatus.Owned)
        {
            Process.Start(new ProcessStartInfo
            {
                FileName = InstallationScreenUri + source.InstallationId,
                UseShellExecute = true
            });
        }
        else if (launcherGame is not null && SafeDirectoryExists(launcherGame.FilePath))
        {
            StartGalaxy(GameArguments(OpenGameViewCommand, source.InstallationId, launcherGame.FilePath!));
        }
        else
        {
            StartGalaxy(null);
        }

        return ValueTask.FromResult(true);
    }

    protected override async Task<bool> OpenStorePageInBrowser(InventoryGameSource source)
    {
        // The base implementation is tried first; this name search runs only when it reports
        // failure.
        if (await base.OpenStorePageInBrowser(source))
            return true;

        // Uses the scanned game name when there is one and otherwise falls back to the raw
        // installation id; when both are blank it returns false.
        string? title = !string.IsNullOrWhiteSpace(source.InstallationId) && AllGames.TryGetValue(source.InstallationId, out var launcherGame) && !string.IsNullOrWhiteSpace(launcherGame.Name)
            ? launcherGame.Name
            : source.InstallationId;
        if (string.IsNullOrWhiteSpace(title))
            return false;

        // The title is escaped, so spaces and symbols stay inside the query value.
        await _browserLauncher.OpenAsync(new Uri("https://www.gog.com/en/games?query=" + Uri.EscapeDataString(title)));
        return true;
    }

    protected override async Task OpenGenericPageInBrowser() => await _browserLauncher.OpenAsync(new Uri("https://www.gog.com/galaxy"));

    private static LauncherGame ToLauncherGame(GogLibraryEntry entry) => new()
    {
        InstallationId = entry.ProductId,
        Name = entry.Name,
        FilePath = entry.Folder,
        InstallStatus = entry.InstallStatus,
        InstallProgress = entry.InstallProgress,
        Platform = Zendavia.Shared.Enums.Filters.UnflaggedGamePlatformType.Gog
    };

    /// <summary>
    /// The three switches are joined by single spaces, and only the path is quoted.
    /// </summary>
    private static string GameArguments(string command, string productId, string installationPath) => string.Join('\u0020',
        "/command=" + command,
        "/gameId=" + productId,
        "/path=" + QuoteCommandLineArgument(installationPath));

    private void StartGalaxy(string? arguments)
    {
        // Throws instead of returning false; the callers in this class check
        // ConfirmLauncherIsInstalled before calling.
        if (!ConfirmLauncherIsInstalled())
            throw new InvalidOperationException("The GOG Galaxy executable is unavailable.");

        string executablePath = _galaxyExecutablePath!;
        var process = Process.Start(new ProcessStartInfo
        {
            FileName = executablePath,
            Arguments = arguments ?? "",
            WorkingDirectory = Path.GetDirectoryName(executablePath),
            UseShellExecute = true
        });
        // With UseShellExecute, Process.Start can return null, which is reported as a failure
        // here.
        if (process is null)
            throw new InvalidOperationException("Windows did not create a process for GOG Galaxy.");
    }

    /// <summary>
    /// Backslashes are doubled before quotes are escaped, so the backslashes added for quotes are
    /// not doubled again; C:\a"b becomes "C:\\a\"b".
    /// </summary>
    private static string QuoteCommandLineArgument(string value)
        => "\"" + value.Replace("\\", "\\\\", StringComparison.Ordinal).Replace("\"", "\\\"", StringComparison.Ordinal) + "\"";

    private string? FindGalaxyFromDedicatedRegistryKey()
    {
        foreach (var hive in RegistryHives)
        foreach (var view in RegistryViews)
        {
            try
            {
                // Each hive and view is opened separately so that both 32-bit and 64-bit
                // registrations are seen.
                using var baseKey = RegistryKey.OpenBaseKey(hive, view);
                using var galaxyKey = baseKey.OpenSubKey(GalaxyRegistryKey);
                if (galaxyKey is null)
                    continue;

                // The clientExecutable value is used only if it names a file that exists;
                // otherwise the client folder value is searched.
                if (NormalizeExecutablePath(galaxyKey.GetValue(GalaxyRegistryClientExecutableValue) as string) is { } clientExecutable && SafeFileExists(clientExecutable))
                    return clientExecutable;

                if (GetGalaxyExecutableFromPath(galaxyKey.GetValue(GalaxyRegistryClientValue) as string) is { } clientFolderExecutable)
                    return clientFolderExecutable;
            }
            catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or SecurityException)
            {
                // Access and I/O errors are logged at debug level, and the next hive and view
                // combination is tried.
                _logger.LogDebug(exception, "Could not inspect the GOG Galaxy registry key in {Hive}/{View}.", hive, view);
            }
        }

        return null;
    }

    private string? FindGalaxyFromUninstallRegistry()
    {
        foreach (var hive in RegistryHives)
        foreach (var view in RegistryViews)
        {
            try
            {
                using var baseKey = RegistryKey.OpenBaseKey(hive, view);
                foreach (var rootPath in UninstallRegistryPaths)
                {
                    using var uninstallRoot = baseKey.OpenSubKey(rootPath);
                    if (uninstallRoot is null)
                        continue;

                    // SafeGetSubKeyNames returns an empty array when the root cannot be
                    // enumerated, so that root is skipped.
                    foreach (string subKeyName in SafeGetSubKeyNames(uninstallRoot))
                    {
                        try
                        {
                            using var appKey = uninstallRoot.OpenSubKey(subKeyName);
                            // Only entries whose DisplayName mentions GOG Galaxy are considered.
                            if (appKey is null || !IsGalaxyDisplayName(appKey.GetValue("DisplayName") as string))
                                continue;

                            // DisplayIcon often carries an icon index, for example
                            // C:\X\GalaxyClient.exe,0; normalizing cuts it to
                            // C:\X\GalaxyClient.exe, which must be named GalaxyClient.exe and
                            // exist.
                            if (NormalizeExecutablePath(appKey.GetValue("DisplayIcon") as string) is { } displayIconPath
                                && Path.GetFileName(displayIconPath).Equals(GalaxyExecutableName, StringComparison.OrdinalIgnoreCase)
                                && SafeFileExists(displayIconPath))
                            {
                                return displayIconPath;
                            }

                            // Next the install folder is searched, and last the folder containing
                            // the uninstaller.
                            if (GetGalaxyExecutableFromPath(appKey.GetValue("InstallLocation") as string) is { } installLocation)
                                return installLocation;

                            if (NormalizeExecutablePath(appKey.GetValue("UninstallString") as string) is { } uninstallerPath &&
                                !string.IsNullOrWhiteSpace(uninstallerPath) &&
                                GetGalaxyExecutableFromPath(Path.GetDirectoryName(uninstallerPath)) is { } uninstallLocation)
                            {
                                return uninstallLocation;
                            }
                        }
                        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or SecurityException)
                        {
                            // A failing entry is logged and skipped without stopping the search of
                            // other entries.
                            _logger.LogDebug(exception, "Could not inspect GOG Galaxy uninstall registry entry '{SubKeyName}'.", subKeyName);
                        }
                    }
                }
            }
            catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or SecurityException)
            {
                _logger.LogDebug(exception, "Could not inspect uninstall registry entries in {Hive}/{View}.", hive, view);
            }
        }

        return null;
    }

    /// <summary>
    /// Program Files (x86), Program Files and the per-user local app data folder are checked in
    /// that order.
    /// </summary>
    private static string? FindGalaxyFromFallbackPaths() => new[]
    {
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "GOG Galaxy", GalaxyExecutableName),
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "GOG Galaxy", GalaxyExecutableName),
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GOG.com", "Galaxy", GalaxyExecutableName)
    }.FirstOrDefault(SafeFileExists);

    /// <summary>
    /// Accepts either a file, which must be named GalaxyClient.exe, or a folder, which is searched
    /// directly and then in a GalaxyClient subfolder; anything else gives null.
    /// </summary>
    private static string? GetGalaxyExecutableFromPath(string? rawPath)
    {
        if (string.IsNullOrWhiteSpace(rawPath))
            return null;

        string expandedPath;
        try
        {
            // Surrounding whitespace and quotes are removed after expansion, so a registry value
            // such as "%ProgramFiles%\GOG Galaxy" in quotes still resolves.
            expandedPath = Environment.ExpandEnvironmentVariables(rawPath).Trim().Trim('"');
        }
        catch (ArgumentException)
        {
            return null;
        }

        if (SafeFileExists(expandedPath))
        {
            return Path.GetFileName(expandedPath).Equals(GalaxyExecutableName, StringComparison.OrdinalIgnoreCase)
                ? expandedPath
                : null;
        }

        if (!SafeDirectoryExists(expandedPath))
            return null;

        return new[] { Path.Combine(expandedPath, GalaxyExecutableName), Path.Combine(expandedPath, "GalaxyClient", GalaxyExecutableName) }
            .FirstOrDefault(SafeFileExists);
    }

    private static string[] SafeGetSubKeyNames(RegistryKey key)
    {
        try
        {
            return key.GetSubKeyNames();
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or SecurityException)
        {
            return [];
        }
    }

    /// <summary>
    /// Matches either naming form, ignoring case; a null or blank name never matches.
    /// </summary>
    private static bool IsGalaxyDisplayName(string? displayName)
        => !string.IsNullOrWhiteSpace(displayName)
           && (displayName.Contains("GOG Galaxy", StringComparison.OrdinalIgnoreCase)
               || displayName.Contains("GOG.com Galaxy", StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Extracts an executable path from a registry command line: a leading quoted part wins, and
    /// otherwise the text is cut right after the first ".exe".
    /// </summary>
    private static string? NormalizeExecutablePath(string? rawValue)
    {
        if (string.IsNullOrWhiteSpace(rawValue))
            return null;

        string value;
        try
        {
            value = Environment.ExpandEnvironmentVariables(rawValue.Trim());
        }
        catch (ArgumentException) { return null; }
        if (value.StartsWith('"'))
        {
            int end = value.IndexOf('"', 1);
            if (end > 1)
                return value[1..end];
        }

        int exeIndex = value.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
        return exeIndex < 0 ? null : value[..(exeIndex + 4)].Trim().Trim('"');
    }

    /// <summary>
    /// NumberStyles.None allows digits only, so "123" passes while " 123", "-5", "1e3" and "0"
    /// fail.
    /// </summary>
    private static bool IsValidGogProductId([NotNullWhen(true)] string? productId)
        => ulong.TryParse(productId, NumberStyles.None, CultureInfo.InvariantCulture, out ulong value) && value > 0;

    /// <summary>
    /// A blank path and any listed access or format error both give false instead of throwing.
    /// </summary>
    private static bool SafeFileExists([NotNullWhen(true)] string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
            return false;

        try
        {
            return File.Exists(path);
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or SecurityException or ArgumentException or NotSupportedException)
        {
            return false;
        }
    }

    /// <summary>
    /// Mirrors SafeFileExists for folders; a blank path or any listed error gives false.
    /// </summary>
    private static bool SafeDirectoryExists([NotNullWhen(true)] string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
            return false;

        try
        {
            return Directory.Exists(path);
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or SecurityException or ArgumentException or NotSupportedException)
        {
            return false;
        }
    }
}
