/*
 * Finds a desktop Ubisoft Connect launcher and its installed games by reading the Windows
 * registry, then starts games or the launcher through the shell. GetLauncherIsInstalled caches the
 * launcher executable in _launcherExecutablePath. It tries the launcher's own registry key first,
 * then Windows uninstall entries, then fixed install folders. ConfirmLauncherIsInstalled checks
 * that cached file again before each game scan, launch or launcher start. GetAllGames reads every
 * hive, view and Installs path into one dictionary, keeping only numeric ids whose folder exists
 * and naming each game from uninstall entries or from its folder. Registry and file-system errors
 * met while reading are mostly logged or counted as missing rather than passed on.
 */
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// Detects games owned through desktop Ubisoft Connect installations and routes launches through the
/// launcher only after revalidating that an install is present. Installed games are started through
/// Ubisoft's <c>uplay://launch</c> protocol handler.
/// </summary>
public sealed class UbisoftConnectLauncherService(
    [FromKeyedServices(LibraryType.Local)] ILibraryStore libraryStore,
    ILogger<UbisoftConnectLauncherService> logger,
    IBrowserLauncher browserLauncher,
    ILocalLibraryService localLibraryService)
    : BaseLauncherService<LauncherGame>(libraryStore, logger, browserLauncher, localLibraryService), IUbisoftConnectLauncherService
{
    /// <summary>
    /// Searched for in this order inside a candidate folder, so UbisoftConnect.exe wins when both
    /// files exist.
    /// </summary>
    private const string UbisoftConnectExecutableName = "UbisoftConnect.exe";
    private const string LegacyLauncherExecutableName = "upc.exe";
    /// <summary>
    /// Value read from each Installs\{id} subkey; it must name an existing folder or the game is
    /// skipped.
    /// </summary>
    private const string InstallDirectoryValueName = "InstallDir";
    private const string UbisoftLauncherRegistryPath = @"SOFTWARE\Ubisoft\Launcher";
    private const string UbisoftInstallsRegistryPath = @"SOFTWARE\Ubisoft\Launcher\Installs";
    private const string UbisoftWow6432LauncherRegistryPath = @"SOFTWARE\WOW6432Node\Ubisoft\Launcher";
    private const string UbisoftWow6432InstallsRegistryPath = @"SOFTWARE\WOW6432Node\Ubisoft\Launcher\Installs";
    /// <summary>
    /// The launcher key's Executable value is tried before this InstallDir value, and InstallDir is
    /// used only to search that folder for a known executable name.
    /// </summary>
    private const string UbisoftLauncherInstallDirValueName = "InstallDir";
    private const string UbisoftLauncherExecutableValueName = "Executable";

    /// <summary>
    /// Combined with both hives and both views, so launcher detection can open up to eight keys and
    /// stops at the first usable one.
    /// </summary>
    private static readonly string[] LauncherRegistryPaths =
    [
        @"SOFTWARE\Ubisoft\Launcher",
        @"SOFTWARE\WOW6432Node\Ubisoft\Launcher"
    ];

    /// <summary>
    /// Read under every hive and view pair, giving eight reads that all merge into the same game
    /// dictionary.
    /// </summary>
    private static readonly string[] InstallsRegistryPaths =
    [
        @"SOFTWARE\Ubisoft\Launcher\Installs",
        @"SOFTWARE\WOW6432Node\Ubisoft\Launcher\Installs"
    ];

    /// <summary>
    /// Windows uninstall roots, used both to find the launcher and to look up a display name for
    /// each game.
    /// </summary>
    private static readonly string[] UninstallRegistryPaths =
    [
        @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
        @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
    ];

    /// <summary>
    /// The array order sets precedence: CurrentUser before LocalMachine and the 64-bit view before
    /// the 32-bit view, so earlier matches win during detection and game merging.
    /// </summary>
    private static readonly RegistryHive[] RegistryHives = [RegistryHive.CurrentUser, RegistryHive.LocalMachine];
    private static readonly RegistryView[] RegistryViews = [RegistryView.Registry64, RegistryView.Registry32];
    /// <summary>
    /// Set only by GetLauncherIsInstalled and null whenever no launcher was found; every later use
    /// goes through ConfirmLauncherIsInstalled, which rejects a null, blank or missing path.
    /// </summary>
    private string? _launcherExecutablePath;

    public override long ProductSourceId => 14L;
    public override string ProductSourceInternalName => "UbisoftConnect";

    /// <summary>
    /// Returns a new empty list on each call, so this source reports no new entitlements.
    /// </summary>
    public override ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements() => ValueTask.FromResult(new List<CreateEntitlementDto>());

    protected override bool GetLauncherIsInstalled()
    {
        // Cleared before searching so a path from an earlier detection cannot survive a search
        // that finds nothing or throws.
        _launcherExecutablePath = null;

        try
        {
            // The first source that returns a path wins; later sources are not consulted once one
            // succeeds.
            _launcherExecutablePath = FindLauncherFromUbisoftRegistry()
                                      ?? FindLauncherFromUninstallRegistry()
                                      ?? FindLauncherFromFallbackPaths();

            if (_launcherExecutablePath is null)
            {
                _logger.LogDebug("Ubisoft Connect was not detected on this machine.");
                return false;
            }

            return true;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "An unexpected error occurred while detecting Ubisoft Connect.");
            // Any unexpected failure leaves the cache null, so ConfirmLauncherIsInstalled then
            // returns false instead of using a partial result.
            _launcherExecutablePath = null;
            return false;
        }
    }

    /// <summary>
    /// The attribute lets callers such as StartLauncher use _launcherExecutablePath as non-null
    /// after a true result.
    /// </summary>
    [MemberNotNullWhen(true, nameof(_launcherExecutablePath))]
    protected override bool ConfirmLauncherIsInstalled()
    {
        // The base check runs first; only when it passes is the cached file checked on disk.
        if (!base.ConfirmLauncherIsInstalled())
        {
            return false;
        }

        if (string.IsNullOrWhiteSpace(_launcherExecutablePath))
        {
            return false;
        }

        // The file is checked on each call, so removing the launcher after detection turns this
        // false without running detection again.
        return SafeFileExists(_launcherExecutablePath);
    }

    protected override Dictionary<string, LauncherGame> GetAllGames()
    {
        // Keys are application ids; duplicate ids from different hives or views collapse into one
        // entry instead of throwing.
        var games = new Dictionary<string, LauncherGame>(StringComparer.OrdinalIgnoreCase);

        // An empty dictionary, never null, is returned when no launcher is confirmed, so callers
        // can treat the result as a plain empty list.
        if (!ConfirmLauncherIsInstalled())
        {
            return games;
        }

        // Eight reads in precedence order; for duplicates, ReadInstalledGameRegistryEntry keeps
        // the first entry whose folder is still present.
        foreach (var hive in RegistryHives)
        {
            foreach (var view in RegistryViews)
            {
                foreach (var registryPath in InstallsRegistryPaths)
                {
                    ReadInstalledGamesFromRegistry(hive, view, registryPath, games);
                }
            }
        }

        _logger.LogInformation("Detected {GameCount} installed Ubisoft Connect games.", games.Count);
        return games;
    }

    protected override ValueTask<bool> LaunchGame(InventoryGameSource source)
    {
        if (!ConfirmLauncherIsInstalled())
        {
            return ValueTask.FromResult(false);
        }

        // The same positive-integer rule as registry enumeration applies: "4553" passes, while
        // "0", "-5", " 12" and "12a" are refused before any lookup.
        if (string.IsNullOrWhiteSpace(source.InstallationId) || !IsValidUbisoftApplicationId(source.InstallationId))
        {
            _logger.LogWarning(
                "Refusing to launch Ubisoft Connect with invalid application ID '{ApplicationId}'.",
                source.InstallationId);

            return ValueTask.FromResult(false);
        }

        // A stale registry entry is not enough. The install record must still be present in the
        // launcher's game list before Windows is asked to start its registered URI handler.
        if (!AllGames.ContainsKey(source.InstallationId))
        {
            return ValueTask.FromResult(false);
        }

        StartUri($"uplay://launch/{source.InstallationId}/0");
        // True means the shell produced a process; if StartUri throws, the exception leaves this
        // method instead of a false result.
        return ValueTask.FromResult(true);
    }

    /// <summary>
    /// The source argument is not used: the launcher is simply started so the user can reach the
    /// store from there.
    /// </summary>
    protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source)
    {
        if (!ConfirmLauncherIsInstalled())
        {
            return ValueTask.FromResult(false);
        }

        // StartLauncher checks the install again and throws if the executable is gone or no
        // process is created.
        StartLauncher();
        return ValueTask.FromResult(true);
    }

    protected override async Task<bool> OpenStorePageInBrowser(InventoryGameSource source)
    {
        // The base implementation gets the first attempt; the name search below runs only when it
        // reports false.
        if (await base.OpenStorePageInBrowser(source))
        {
            return true;
        }

        string? gameName = null;
        // The name comes from the AllGames entry for this id, so it may be an uninstall
        // DisplayName, a folder name or the "Ubisoft Game {id}" placeholder.
        if (!string.IsNullOrWhiteSpace(source.InstallationId) &&
            AllGames.TryGetValue(source.InstallationId, out var installedGame) &&
            !string.IsNullOrWhiteSpace(installedGame.Name))
        {
            gameName = installedGame.Name;
        }

        if (string.IsNullOrWhiteSpace(gameName))
        {
            return false;
        }

        // The name is escaped as one query value, so "Far Cry 6" becomes "Far%20Cry%206" and
        // characters such as & or # stay inside the search term.
        await _browserLauncher.OpenAsync(new Uri("https://store.ubisoft.com/search?q=" + Uri.EscapeDataString(gameName)));
        return true;
    }

    protected override async Task OpenGenericPageInBrowser()
    {
        await _browserLauncher.OpenAsync(new Uri("https://www.ubisoft.com/en-us/ubisoft-connect/download"));
    }

    /// <summary>
    /// Reads one Installs key for one hive and view into games; a missing key adds nothing, and
    /// each subkey is handled on its own so one bad entry cannot stop the rest.
    /// </summary>
    private void ReadInstalledGamesFromRegistry(
        RegistryHive hive,
        RegistryView view,
        string registryPath,
        IDictionary<string, LauncherGame> games)
    {
        try
        {
            // OpenBaseKey with an explicit view picks the 64-bit or 32-bit registry; both keys are
            // disposed when the method returns.
            using var baseKey = RegistryKey.OpenBaseKey(hive, view);
            using var installsKey = baseKey.OpenSubKey(registryPath);

            if (installsKey is null)
            {
                return;
            }

            foreach (var subKeyName in SafeGetSubKeyNames(installsKey))
            {
                // This catch takes any exception for a single entry, logs it as a warning and
                // moves on to the next subkey.
                try
                {
                    ReadInstalledGameRegistryEntry(installsKey, subKeyName, games);
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(
                        ex,
                        "Failed to read Ubisoft Connect installation entry '{ApplicationId}' from '{RegistryPath}'.",
                        subKeyName,
                        registryPath);
                }
            }
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or SecurityException)
        {
            // Only access and I/O failures while opening or listing the key are logged here; other
            // exceptions from that step go up to GetAllGames.
            _logger.LogDebug(
                ex,
                "Could not inspect Ubisoft Connect installations in {Hive}/{View} at '{RegistryPath}'.",
                hive,
                view,
                registryPath);
        }
    }

    /// <summary>
    /// Turns one Installs\{applicationId} subkey into a LauncherGame, or leaves games unchanged
    /// when the id, folder or key is unusable.
    /// </summary>
    private void ReadInstalledGameRegistryEntry(RegistryKey installsKey, string applicationId, IDictionary<string, LauncherGame> games)
    {
        // Subkey names that are not positive integers are dropped before opening, so the
        // dictionary only ever holds numeric ids.
        if (!IsValidUbisoftApplicationId(applicationId))
        {
            _logger.LogDebug("Ignoring Ubisoft Connect registry entry with invalid application ID '{ApplicationId}'.", applicationId);
            return;
        }

        using var applicationKey = installsKey.OpenSubKey(applicationId);
        if (applicationKey is null)
        {
            return;
        }

        // The InstallDir value is expanded, trimmed and unquoted, and trailing separators are
        // removed, so "\"D:\Games\Foo\\\"" becomes D:\Games\Foo; a non-string value gives null.
        var installDirectory = NormalizeDirectoryPath(applicationKey.GetValue(InstallDirectoryValueName) as string);
        if (installDirectory is null)
        {
            _logger.LogDebug(
                "Ignoring Ubisoft application '{ApplicationId}' because its InstallDir value is missing or invalid.",
                applicationId);
            return;
        }

        // A registry entry whose folder is gone is skipped, so uninstalled games with leftover
        // keys do not appear.
        if (!SafeDirectoryExists(installDirectory))
        {
            _logger.LogDebug(
                "Ignoring stale Ubisoft application '{ApplicationId}' because its installation directory does not exist: '{InstallDirectory}'.",
                applicationId,
                installDirectory);
            return;
        }

        // The first non-null name wins: an uninstall entry, then the last folder segment
        // (D:\Games\Foo gives Foo), then a placeholder such as "Ubisoft Game 4553".
        var gameName = FindGameNameFromUninstallRegistry(applicationId, installDirectory)
                       ?? GetDirectoryDisplayName(installDirectory)
                       ?? $"Ubisoft Game {applicationId}";

        var game = new LauncherGame
        {
            InstallationId = applicationId,
            Name = gameName,
            FilePath = installDirectory,
            InstallStatus = Zendavia.Shared.Enums.InstallStatus.Installed,
            Platform = Zendavia.Shared.Enums.Filters.UnflaggedGamePlatformType.UbisoftConnect
        };

        if (games.TryGetValue(applicationId, out var existingGame))
        {
            // Prefer the first valid registry location, but let a stale duplicate be replaced if another
            // Ubisoft hive/view pair has the same game id with a currently reachable directory.
            if (string.IsNullOrWhiteSpace(existingGame.FilePath) || !SafeDirectoryExists(existingGame.FilePath))
            {
                // Every added entry had its folder checked, so this replacement happens only if
                // the earlier folder disappeared while later locations were being read.
                games[applicationId] = game;
            }

            return;
        }

        // Add cannot hit a duplicate here because TryGetValue above already handled an existing
        // id.
        games.Add(applicationId, game);
    }

    /// <summary>
    /// Scans all eight uninstall locations for a display name for one game, returning at once on an
    /// id match and otherwise returning the first entry whose InstallLocation equals
    /// installDirectory. It runs once per game, so every game repeats the full uninstall
    /// enumeration.
    /// </summary>
    private string? FindGameNameFromUninstallRegistry(string applicationId, string installDirectory)
    {
        // Keeps only the first path match; later path matches are ignored, but a later id match
        // still beats it.
        string? installLocationFallback = null;

        foreach (var hive in RegistryHives)
        {
            foreach (var view in RegistryViews)
            {
                foreach (var registryPath in UninstallRegistryPaths)
                {
                    try
                    {
                        using var baseKey = RegistryKey.OpenBaseKey(hive, view);
                        using var uninstallKey = baseKey.OpenSubKey(registryPath);
                        if (uninstallKey is null)
                        {
                            continue;
                        }

                        foreach (var subKeyName in SafeGetSubKeyNames(uninstallKey))
                        {
                            try
                            {
                                using var entryKey = uninstallKey.OpenSubKey(subKeyName);
                                if (entryKey is null)
                                {
                                    continue;
                                }

                                // Entries without a usable DisplayName are skipped, as they could
                                // not supply a name anyway.
                                var displayName = NormalizeDisplayName(entryKey.GetValue("DisplayName") as string);
                                if (string.IsNullOrWhiteSpace(displayName))
                                {
                                    continue;
                                }

                                // Prefer a launcher-specific id such as {game-id}I686 or {launcher}-{game-id}I686.
                                if (RegistryEntryMatchesApplicationId(entryKey, subKeyName, applicationId))
                                {
                                    return displayName;
                                }

                                var installLocation = NormalizeDirectoryPath(entryKey.GetValue("InstallLocation") as string);
                                // PathsEqual resolves both paths and ignores case, so differing
                                // letter case or a trailing separator still count as the same
                                // folder.
                                if (installLocation is not null && PathsEqual(installLocation, installDirectory) && installLocationFallback is null)
                                {
                                    installLocationFallback = displayName;
                                }
                            }
                            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or SecurityException or ArgumentException)
                            {
                                // A failure on one uninstall entry skips only that entry; scanning
                                // continues with the next subkey.
                                _logger.LogDebug(
                                    ex,
                                    "Could not inspect uninstall entry '{SubKeyName}' while resolving Ubisoft application '{ApplicationId}'.",
                                    subKeyName,
                                    applicationId);
                            }
                        }
                    }
                    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or SecurityException)
                    {
                        _logger.LogDebug(
                            ex,
                            "Could not inspect uninstall registry path '{RegistryPath}' in {Hive}/{View}.",
                            registryPath,
                            hive,
                            view);
                    }
                }
            }
        }

        // A path-only fallback is useful for relocated installs, but an integer id match is stronger evidence
        // that Windows registered the display name for this specific application.
        return installLocationFallback;
    }

    /// <summary>
    /// An uninstall entry matches when its subkey name holds the id as a whole number or when one
    /// of the listed id values equals the id exactly.
    /// </summary>
    private static bool RegistryEntryMatchesApplicationId(RegistryKey applicationKey, string subKeyName, string applicationId)
    {
        if (ContainsStandaloneNumericId(subKeyName, applicationId))
        {
            return true;
        }

        // Both spellings of each name are listed; a value absent from the key gives a null string,
        // which never matches.
        string[] idValueNames = ["GameId", "GameID", "ProductId", "ProductID", "UplayId", "UplayID"];
        foreach (var valueName in idValueNames)
        {
            // Convert.ToString also turns DWORD values into digit strings, so a numeric value 4553
            // compares as "4553".
            var value = Convert.ToString(applicationKey.GetValue(valueName), CultureInfo.InvariantCulture);
            if (value?.Equals(applicationId, StringComparison.OrdinalIgnoreCase) == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Reports whether applicationId appears in value with no digit directly before or after it.
    /// For id 4553, "4553I686" and "Uplay Install 4553" match, while "14553" and "45530" do not.
    /// </summary>
    private static bool ContainsStandaloneNumericId(string value, string applicationId)
    {
        var searchStart = 0;
        while (searchStart < value.Length)
        {
            var index = value.IndexOf(applicationId, searchStart, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return false;
            }

            // Only digits count as touching the id, so letters, braces, hyphens and spaces all act
            // as boundaries.
            var hasLeadingDigit = index > 0 && char.IsDigit(value[index - 1]);
            var endIndex = index + applicationId.Length;
            var hasTrailingDigit = endIndex < value.Length && char.IsDigit(value[endIndex]);
            if (!hasLeadingDigit && !hasTrailingDigit)
            {
                return true;
            }

            // Moving the search forward by one character instead of past the whole match lets
            // overlapping occurrences be checked as well.
            searchStart = index + 1;
        }

        return false;
    }

    /// <summary>
    /// Checks each launcher key in precedence order, using the Executable value if that file exists
    /// and otherwise searching the InstallDir folder for a known executable name.
    /// </summary>
    private string? FindLauncherFromUbisoftRegistry()
    {
        foreach (var hive in RegistryHives)
        {
            foreach (var view in RegistryViews)
            {
                foreach (var registryPath in LauncherRegistryPaths)
                {
                    try
                    {
                        using var baseKey = RegistryKey.OpenBaseKey(hive, view);
                        using var launcherKey = baseKey.OpenSubKey(registryPath);
                        if (launcherKey is null)
                        {
                            continue;
                        }

                        var configuredExecutable = NormalizeExecutablePath(launcherKey.GetValue(UbisoftLauncherExecutableValueName) as string);
                        // The configured executable is accepted only if the file exists; otherwise
                        // the InstallDir folder is tried for the same key.
                        if (configuredExecutable is not null && SafeFileExists(configuredExecutable))
                        {
                            return configuredExecutable;
                        }

                        var installDirectory = NormalizeDirectoryPath(launcherKey.GetValue(UbisoftLauncherInstallDirValueName) as string);
                        // A null or missing install folder simply gives null here, so the loop
                        // moves on to the next key.
                        var executableInInstallDirectory = FindExecutableInLauncherDirectory(installDirectory);
                        if (executableInInstallDirectory is not null)
                        {
                            return executableInInstallDirectory;
                        }
                    }
                    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or SecurityException)
                    {
                        _logger.LogDebug(
                            ex,
                            "Could not inspect Ubisoft launcher registry path '{RegistryPath}' in {Hive}/{View}.",
                            registryPath,
                            hive,
                            view);
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Finds the launcher through Windows uninstall entries whose display name mentions Ubisoft
    /// Connect or Uplay, trying DisplayIcon, then InstallLocation, then the folder of the
    /// UninstallString, and returning the first executable that exists.
    /// </summary>
    private string? FindLauncherFromUninstallRegistry()
    {
        foreach (var hive in RegistryHives)
        {
            foreach (var view in RegistryViews)
            {
                foreach (var registryPath in UninstallRegistryPaths)
                {
                    try
                    {
                        using var baseKey = RegistryKey.OpenBaseKey(hive, view);
                        using var uninstallKey = baseKey.OpenSubKey(registryPath);
                        if (uninstallKey is null)
                        {
                            continue;
                        }

                        foreach (var subKeyName in SafeGetSubKeyNames(uninstallKey))
                        {
                            try
                            {
                                using var entryKey = uninstallKey.OpenSubKey(subKeyName);
                                if (entryKey is null)
                                {
                                    continue;
                                }

                                var displayName = entryKey.GetValue("DisplayName") as string;
                                if (!IsUbisoftLauncherDisplayName(displayName))
                                {
                                    continue;
                                }

                                // DisplayIcon and InstallLocation point to the launcher itself. UninstallString
                                // is only a fallback because it can point to the uninstaller in Ubisoft/Uplay.
                                var displayIcon = NormalizeExecutablePath(entryKey.GetValue("DisplayIcon") as string);
                                // A DisplayIcon such as "C:\Launcher\UbisoftConnect.exe,0" is cut
                                // after ".exe", and the result must also carry one of the two
                                // launcher file names.
                                if (displayIcon is not null && IsUbisoftLauncherExecutable(displayIcon) && SafeFileExists(displayIcon))
                                {
                                    return displayIcon;
                                }

                                var installLocation = NormalizeDirectoryPath(entryKey.GetValue("InstallLocation") as string);
                                var executableInInstallLocation = FindExecutableInLauncherDirectory(installLocation);
                                if (executableInInstallLocation is not null)
                                {
                                    return executableInInstallLocation;
                                }

                                var uninstallString = NormalizeExecutablePath(entryKey.GetValue("UninstallString") as string);
                                if (uninstallString is null)
                                {
                                    continue;
                                }

                                var executableFromUninstaller = FindExecutableInLauncherDirectory(Path.GetDirectoryName(uninstallString));
                                if (executableFromUninstaller is not null)
                                {
                                    return executableFromUninstaller;
                                }
                            }
                            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or SecurityException or ArgumentException)
                            {
                                // A failure on one uninstall entry skips only that entry, so a
                                // later matching entry can still supply the launcher.
                                _logger.LogDebug(ex, "Could not inspect Ubisoft Connect uninstall entry '{SubKeyName}'.", subKeyName);
                            }
                        }
                    }
                    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or SecurityException)
                    {
                        _logger.LogDebug(
                            ex,
                            "Could not inspect uninstall registry path '{RegistryPath}' in {Hive}/{View}.",
                            registryPath,
                            hive,
                            view);
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Last resort when the registry gives nothing: fixed install folders are tried in order of
    /// 32-bit Program Files, Program Files, then the user's local application data.
    /// </summary>
    private static string? FindLauncherFromFallbackPaths()
    {
        var candidateDirectories = new[]
        {
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Ubisoft", "Ubisoft Game Launcher"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Ubisoft", "Ubisoft Game Launcher"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ubisoft Game Launcher")
        };

        foreach (var candidateDirectory in candidateDirectories)
        {
            var executablePath = FindExecutableInLauncherDirectory(candidateDirectory);
            if (executablePath is not null)
            {
                return executablePath;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first launcher executable that exists in the folder, or null for a null, blank
    /// or missing folder.
    /// </summary>
    private static string? FindExecutableInLauncherDirectory(string? directory)
    {
        if (string.IsNullOrWhiteSpace(directory) || !SafeDirectoryExists(directory))
        {
            return null;
        }

        // Today's desktop launcher uses UbisoftConnect.exe; upc.exe remains a legacy/alternate executable.
        var candidateNames = new[] { UbisoftConnectExecutableName, LegacyLauncherExecutableName };
        foreach (var candidateName in candidateNames)
        {
            var candidatePath = Path.Combine(directory, candidateName);
            if (SafeFileExists(candidatePath))
            {
                return candidatePath;
            }
        }

        return null;
    }

    /// <summary>
    /// Starts the cached launcher executable through the shell after rechecking it, throwing
    /// instead of returning false when it cannot start.
    /// </summary>
    private void StartLauncher()
    {
        if (!ConfirmLauncherIsInstalled())
        {
            throw new InvalidOperationException("The Ubisoft Connect executable is unavailable.");
        }

        // The working directory is the executable's own folder, so the launcher starts as if run
        // from its install location.
        var processStartInfo = new System.Diagnostics.ProcessStartInfo
        {
            FileName = _launcherExecutablePath,
            WorkingDirectory = Path.GetDirectoryName(_launcherExecutablePath),
            UseShellExecute = true
        };

        var process = System.Diagnostics.Process.Start(processStartInfo);
        if (process is null)
        {
            throw new InvalidOperationException("Windows did not create a process for Ubisoft Connect.");
        }
    }

    /// <summary>
    /// Hands the URI to the shell so Windows opens it with the registered protocol handler; a null
    /// process result becomes an InvalidOperationException.
    /// </summary>
    private static void StartUri(string uri)
    {
        var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
        {
            FileName = uri,
            UseShellExecute = true
        });

        if (process is null)
        {
            throw new InvalidOperationException($"Windows did not open the Ubisoft Connect URI '{uri}'.");
        }
    }

    private static bool IsValidUbisoftApplicationId(string applicationId)
    {
        // NumberStyles.None accepts only plain digits, with no sign, spaces or separators. Values
        // above ulong.MaxValue fail to parse, and parsed > 0 rejects "0" and "000".
        return ulong.TryParse(applicationId, NumberStyles.None, CultureInfo.InvariantCulture, out var parsed) && parsed > 0;
    }

    /// <summary>
    /// Returns a cleaned folder path or null for blank input, for input blank after cleaning, or
    /// for a path the runtime rejects.
    /// </summary>
    private static string? NormalizeDirectoryPath(string? rawPath)
    {
        if (string.IsNullOrWhiteSpace(rawPath))
        {
            return null;
        }

        try
        {
            // Environment variables are expanded, then whitespace is trimmed, then surrounding
            // quotes are stripped; whitespace inside the quotes is kept.
            var expanded = Environment.ExpandEnvironmentVariables(rawPath).Trim().Trim('"');
            if (string.IsNullOrWhiteSpace(expanded))
            {
                return null;
            }

            // Keep drive roots stable ("C:\") while trimming ordinary install-directory separators.
            var pathRoot = Path.GetPathRoot(expanded);
            if (pathRoot is not null && expanded.Equals(pathRoot, StringComparison.OrdinalIgnoreCase))
            {
                // Trimming "C:\" would leave "C:", which Windows reads as the current folder on
                // that drive rather than its root.
                return expanded;
            }

            // "D:\Games\Foo\\" becomes "D:\Games\Foo", so the same folder compares and displays
            // consistently.
            return expanded.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }
        catch (Exception ex) when (ex is ArgumentException or NotSupportedException or PathTooLongException)
        {
            return null;
        }
    }

    /// <summary>
    /// Pulls an executable path out of a registry command or icon string, returning null when no
    /// quoted path or ".exe" can be found.
    /// </summary>
    private static string? NormalizeExecutablePath(string? rawValue)
    {
        if (string.IsNullOrWhiteSpace(rawValue))
        {
            return null;
        }

        string expanded;
        try
        {
            expanded = Environment.ExpandEnvironmentVariables(rawValue.Trim());
        }
        catch (ArgumentException)
        {
            return null;
        }

        // UninstallString often looks like "C:\Program Files\Ubisoft\upc.exe" /uninstall.
        // Extract the quoted command or parse through the first .exe so arguments are ignored.
        if (expanded.StartsWith('"'))
        {
            var closingQuote = expanded.IndexOf('"', 1);
            // closingQuote > 1 requires non-empty text between the quotes; an empty pair "\"\""
            // falls through to the ".exe" search.
            if (closingQuote > 1)
            {
                return expanded.Substring(1, closingQuote - 1);
            }
        }

        var exeIndex = expanded.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
        if (exeIndex < 0)
        {
            return null;
        }

        // The final trims drop spaces and a stray opening quote left when the string began with a
        // quote that was never closed.
        return expanded[..(exeIndex + 4)].Trim().Trim('"');
    }

    private static string? NormalizeDisplayName(string? displayName)
    {
        if (string.IsNullOrWhiteSpace(displayName))
        {
            return null;
        }

        var normalized = displayName.Trim();
        return normalized.Length == 0 ? null : normalized;
    }

    /// <summary>
    /// Uses the last folder segment as a game name, or null when that segment is blank or the path
    /// is rejected.
    /// </summary>
    private static string? GetDirectoryDisplayName(string directory)
    {
        try
        {
            var trimmedDirectory = directory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var displayName = Path.GetFileName(trimmedDirectory);
            return string.IsNullOrWhiteSpace(displayName) ? null : displayName;
        }
        catch (Exception ex) when (ex is ArgumentException or NotSupportedException or PathTooLongException)
        {
            return null;
        }
    }

    /// <summary>
    /// Compares two paths after resolving them to full paths and removing trailing separators,
    /// ignoring case; if resolving fails, the raw strings are compared instead, also ignoring case.
    /// </summary>
    private static bool PathsEqual(string firstPath, string secondPath)
    {
        try
        {
            var firstNormalized = Path.GetFullPath(firstPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var secondNormalized = Path.GetFullPath(secondPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return firstNormalized.Equals(secondNormalized, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception ex) when (ex is ArgumentException or NotSupportedException or PathTooLongException or SecurityException)
        {
            return firstPath.Equals(secondPath, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// A case-insensitive substring test, so any display name containing "Uplay" or "Ubisoft
    /// Connect" counts, not only an exact name.
    /// </summary>
    private static bool IsUbisoftLauncherDisplayName(string? displayName)
    {
        return !string.IsNullOrWhiteSpace(displayName) &&
               (displayName.Contains("Ubisoft Connect", StringComparison.OrdinalIgnoreCase) ||
                displayName.Contains("Uplay", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Only the file name is compared, so any folder holding UbisoftConnect.exe or upc.exe passes.
    /// </summary>
    private static bool IsUbisoftLauncherExecutable(string executablePath)
    {
        var fileName = Path.GetFileName(executablePath);
        return fileName.Equals(UbisoftConnectExecutableName, StringComparison.OrdinalIgnoreCase) ||
               fileName.Equals(LegacyLauncherExecutableName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns an empty array when the key cannot be listed, so callers' loops just run zero times.
    /// </summary>
    private static string[] SafeGetSubKeyNames(RegistryKey registryKey)
    {
        try
        {
            return registryKey.GetSubKeyNames();
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or SecurityException)
        {
            return Array.Empty<string>();
        }
    }

    private static bool SafeFileExists(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return false;
        }

        try
        {
            // File.Exists returns false for a folder, so a directory path never counts as the
            // launcher.
            return File.Exists(path);
        }
        // Registry-sourced values can contain malformed or unavailable paths. A failed existence check means
        // the launcher is not usable, so it is treated as unavailable and the catalog can continue safely.
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or SecurityException or ArgumentException or NotSupportedException)
        {
            return false;
        }
    }

    private static bool SafeDirectoryExists(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return false;
        }

        try
        {
            // Directory.Exists returns false for a file, so an InstallDir that points at a file
            // counts as missing.
            return Directory.Exists(path);
        }
        // A game can be removed between registry enumeration and launch, so a failed check counts as missing.
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or SecurityException or ArgumentException or NotSupportedException)
        {
            return false;
        }
    }
}
