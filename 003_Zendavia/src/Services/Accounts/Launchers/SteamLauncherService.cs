using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Zendavia.Services.Accounts.Launchers.Steam;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace Zendavia.Services.Accounts.Launchers;

#nullable enable

public class SteamLauncherService : WatchedLauncherService<Models.Launchers.SteamGame>, ISteamLauncherService
{
    private const string _steamRegistryKey = @"Software\Valve\Steam";
    private const string _steamRegistryValue = "SteamPath";

    /// <summary>
    /// File patterns matched inside each library's steamapps folder: the per-app manifests and the
    /// list of library folders.
    /// </summary>
    private static readonly IReadOnlyList<string> _watchedFiles =
        [
            "appmanifest_*.acf",
            "libraryfolders.vdf"
        ];

    private readonly SteamLibraryScanner _scanner;
    /// <summary>
    /// Set as a side effect of GetLauncherIsInstalled, and null when the registry gives no path.
    /// </summary>
    private string? _steamRoot;

    public SteamLauncherService([FromKeyedServices(LibraryType.Local)] ILibraryStore libraryStore, ILogger<SteamLauncherService> logger, LormeDor.Core.Services.IBrowserLauncher browserLauncher, ILocalLibraryService localLibraryService, TimeProvider timeProvider, IMainThreadDispatcher mainThreadDispatcher)
      : base(libraryStore, logger, browserLauncher, localLibraryService, timeProvider, mainThreadDispatcher)
    {
        _scanner = new(logger);
    }

    public override long ProductSourceId => 2;

    public override string ProductSourceInternalName => "Steam";

    protected override bool InstallsOnLaunch => true;

    protected override bool GetLauncherIsInstalled()
    {
        // Caches the root for later scans instead of only returning a flag.
        _steamRoot = FindSteamRoot();
        return _steamRoot is not null;
    }

    protected virtual string? FindSteamRoot()
    {
        using RegistryKey? key = Registry.CurrentUser.OpenSubKey(_steamRegistryKey);

        // Yields null if the key is missing, the value is missing, or the value is not a string.
        return key?.GetValue(_steamRegistryValue) as string;
    }

    /// <summary>
    /// After a true result the compiler treats _steamRoot as non-null. Directory.Exists returns
    /// false for null, so a missing root fails this check.
    /// </summary>
    [MemberNotNullWhen(true, nameof(_steamRoot))]
    protected override bool ConfirmLauncherIsInstalled()
    {
        return base.ConfirmLauncherIsInstalled() && Directory.Exists(_steamRoot);
    }

    protected override Dictionary<string, Models.Launchers.SteamGame> GetAllGames()
    {
        if (!ConfirmLauncherIsInstalled())
            return [];

        // Watch is called again on every scan, using the library list as it stands now.
        Watch(_scanner.LibraryPaths(_steamRoot).Select(library => new WatchedFolder(Path.Combine(library, "steamapps"), _watchedFiles)));

        // App ID 440 becomes key "440". ToDictionary throws if two scanned entries share an app
        // ID.
        var games = _scanner.Scan(_steamRoot)
          .ToDictionary(entry => entry.AppId.ToString(CultureInfo.InvariantCulture), ToSteamGame);

        PollWhile(games.Values.Any(game => game.InstallStatus == InstallStatus.Installing));

        return games;
    }

    private static Models.Launchers.SteamGame ToSteamGame(SteamLibraryEntry entry)
    {
        return new()
        {
            InstallationId = entry.AppId.ToString(CultureInfo.InvariantCulture),
            Name = entry.Name,
            InstallStatus = entry.InstallStatus,
            Platform = UnflaggedGamePlatformType.Steam,
            CoverFilePath = entry.CoverFilePath,
            StateFlags = entry.StateFlags,
            LastPlayed = entry.LastPlayed,
            PlaytimeMinutes = entry.PlaytimeMinutes,
            SizeOnDisk = entry.SizeOnDisk,
            InstallProgress = entry.InstallProgress
        };
    }

    protected override ValueTask<bool> LaunchGame(Models.Accounts.Inventories.InventoryGameSource source)
    {
        // Launching needs the game to be in the last scan and its ID to parse as a uint. The store
        // page below needs only the parse.
        if (!AllGames.ContainsKey(source.InstallationId)
          || !SteamAppId.TryParse(source.InstallationId, out uint appId))
            return ValueTask.FromResult(false);

        OpenSteamUrl($"steam://run/{appId}");
        return ValueTask.FromResult(true);
    }

    protected override ValueTask<bool> OpenStorePageInLauncher(Models.Accounts.Inventories.InventoryGameSource source)
    {
        if (!SteamAppId.TryParse(source.InstallationId, out uint appId))
            return ValueTask.FromResult(false);

        OpenSteamUrl($"steam://advertise/{appId}");
        return ValueTask.FromResult(true);
    }

    protected override async Task<bool> OpenStorePageInBrowser(Models.Accounts.Inventories.InventoryGameSource source)
    {
        // A store page found by the base class takes priority. Otherwise the page URL is built
        // from the app ID.
        if (await base.OpenStorePageInBrowser(source))
            return true;

        if (!SteamAppId.TryParse(source.InstallationId, out uint appId))
            return false;

        await _browserLauncher.OpenAsync(new Uri($"https://store.steampowered.com/app/{appId}"));
        return true;
    }

    protected override async Task OpenGenericPageInBrowser()
    {
        await _browserLauncher.OpenAsync(new Uri("https://store.steampowered.com/about/"));
    }

    private static void OpenSteamUrl(string url)
    {
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = url, UseShellExecute = true });
    }
}
