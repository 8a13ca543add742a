/*
 * Detects the Epic Games launcher through a current-user registry value that names its manifests
 * folder, then lists the games recorded there. GetLauncherIsInstalled stores that folder.
 * GetAllGames re-checks that the folder exists, watches the data folder for item and cache files,
 * and scans it into EpicGame entries keyed by catalog id. It keeps polling while any game is
 * installing or paused. ExtractNewEntitlements compares that dictionary with the library store,
 * and launch and store requests go out as com.epicgames.launcher URIs through the shell.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Services.Accounts.Launchers.Epic;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;

namespace Zendavia.Services.Accounts.Launchers;

public class EpicLauncherService : WatchedLauncherService<EpicGame>, IEpicLauncherService
{
    private const string _registryKey = @"Software\Epic Games\EOS";
    private const string _manifestsFolderValue = "ModSdkMetadataDir";
    private const string _launchCode = "?action=launch&silent=true";
    private const string _installCode = "?action=install";

    private static readonly IReadOnlyList<string> _watchedFiles = [
        "*.item",
        "catcache.bin",
    ];

    private readonly EpicLibraryScanner _scanner;
    /// <summary>
    /// Set by GetLauncherIsInstalled; it is null when the registry key or value is missing or not a
    /// string.
    /// </summary>
    private string? _manifestsFolder;

    public EpicLauncherService(
        [FromKeyedServices(LibraryType.Local)] ILibraryStore libraryStore,
        ILogger<EpicLauncherService> logger,
        IBrowserLauncher browserLauncher,
        ILocalLibraryService localLibraryService,
        TimeProvider timeProvider,
        IMainThreadDispatcher mainThreadDispatcher
    )
        : base(libraryStore, logger, browserLauncher, localLibraryService, timeProvider, mainThreadDispatcher)
    {
        _scanner = new EpicLibraryScanner(logger);
    }

    public override long ProductSourceId => 3;

    public override string ProductSourceInternalName => "Epic";

    protected override bool InstallsOnLaunch => true;

    protected override bool IsValidInventoryGameSource(InventoryGameSource source)
    {
        // Sources without a LocalId are rejected because LaunchGame looks games up by it.
        return base.IsValidInventoryGameSource(source) && !string.IsNullOrEmpty(source.LocalId);
    }

    protected override bool GetLauncherIsInstalled()
    {
        _manifestsFolder = FindManifestsFolder();
        return _manifestsFolder is not null;
    }

    protected virtual string? FindManifestsFolder()
    {
        using RegistryKey? registryKey = Registry.CurrentUser.OpenSubKey(_registryKey);
        // The as-cast yields null when the value is absent or not a string, which
        // GetLauncherIsInstalled treats as not installed.
        return registryKey?.GetValue(_manifestsFolderValue) as string;
    }

    [MemberNotNullWhen(true, nameof(_manifestsFolder))]
    protected override bool ConfirmLauncherIsInstalled()
    {
        // Directory.Exists returns false for null, so this also covers a missing registry value.
        return base.ConfirmLauncherIsInstalled() && Directory.Exists(_manifestsFolder);
    }

    protected override Dictionary<string, EpicGame> GetAllGames()
    {
        if (!ConfirmLauncherIsInstalled())
        {
            return [];
        }

        Watch([new WatchedFolder(
            EpicLibraryScanner.DataFolder(_manifestsFolder),
            _watchedFiles,
            IncludeSubdirectories: true)]);

        // Uses the default case-sensitive comparer, and ToDictionary throws if the scan returns
        // two entries with the same catalog id.
        Dictionary<string, EpicGame> games = _scanner.Scan(_manifestsFolder)
            .ToDictionary(
                entry => entry.CatalogId,
                ToEpicGame);

        PollWhile(games.Values.Any(static game =>
            game.InstallStatus is InstallStatus.Installing or InstallStatus.Paused));

        return games;
    }

    public override ValueTask<List<CreateEntitlementDto>> ExtractNewEntitlements()
    {
        // Installation ids of sources already in the library under this launcher's internal name.
        IEnumerable<string> existingSourceLocalIds = _libraryStore.Games
            .SelectMany(inventoryGame => inventoryGame.Sources)
            .Where(source => source.InternalName == ProductSourceInternalName)
            .Select(source => source.InstallationId);

        // AllGames is read once so the key enumeration and the lookups below use the same
        // dictionary reference.
        IReadOnlyDictionary<string, EpicGame> allGames = AllGames;

        // Except compares ids case-sensitively and also drops duplicates; each scanned game not
        // yet in the library becomes one Game entitlement.
        return ValueTask.FromResult(allGames.Keys
            .Except(existingSourceLocalIds)
            .Select(id => allGames[id])
            .Select(localGame => new CreateEntitlementDto
            {
                LocalId = localGame.InstallationId,
                ItemType = "Game",
                Name = localGame.Name,
                ProductSourceId = ProductSourceId
            })
            .ToList());
    }

    protected override ValueTask<bool> LaunchGame(InventoryGameSource source)
    {
        // LocalId must match the catalog id that keys AllGames, while the URI uses the game's
        // AppName.
        if (source.LocalId is not { } appName || !AllGames.TryGetValue(appName, out EpicGame? game))
        {
            return ValueTask.FromResult(false);
        }

        string code = game.InstallStatus == InstallStatus.Owned ? _installCode : _launchCode;
        string uri = $"com.epicgames.launcher://apps/{game.AppName}{code}";

        Process.Start(new ProcessStartInfo
        {
            FileName = uri,
            UseShellExecute = true,
        });

        return ValueTask.FromResult(true);
    }

    protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source)
    {
        string appName;

        // A scanned game supplies its AppName; otherwise the name is taken from the source's store
        // page URL.
        if (source.LocalId is { } localId && AllGames.TryGetValue(localId, out EpicGame? game))
        {
            appName = game.AppName;
        }
        else if (TryGetAppNameFromStorePageUrl(source.StorePageUrl, out string? storePageAppName))
        {
            appName = storePageAppName;
        }
        else
        {
            return ValueTask.FromResult(false);
        }

        string uri = $"com.epicgames.launcher://store/product/{appName}";

        Process.Start(new ProcessStartInfo
        {
            FileName = uri,
            UseShellExecute = true,
        });

        return ValueTask.FromResult(true);
    }

    protected override async Task OpenGenericPageInBrowser()
    {
        var uri = new Uri("https://store.epicgames.com/");
        await _browserLauncher.OpenAsync(uri);
    }

    private static EpicGame ToEpicGame(EpicLibraryEntry entry) => new()
    {
        AppName = entry.AppName,
        InstallationId = entry.CatalogId,
        InstallStatus = entry.InstallStatus,
        InstallProgress = entry.InstallProgress,
        Name = entry.Name,
        Platform = UnflaggedGamePlatformType.Epic,
    };

    private static bool TryGetAppNameFromStorePageUrl(string? storePageUrl, [NotNullWhen(true)] out string? appName)
    {
        if (!Uri.TryCreate(storePageUrl, UriKind.Absolute, out Uri? storePageUri) || storePageUri.Segments.Length <= 1)
        {
            appName = null;
            return false;
        }

        string lastSegment = storePageUri.Segments.Last().Trim('/');

        if (!lastSegment.Equals("home", StringComparison.OrdinalIgnoreCase))
        {
            appName = lastSegment;
        }
        else if (storePageUri.Segments.Length >= 2)
        {
            appName = storePageUri.Segments[^2].Trim('/');
        }
        else 
        {
            appName = null;
        }

        return appName != null;
    }
}
