/*
 * Detects a local Battle.net install from its agent, client config and client data folders, and
 * turns each scan into the game dictionary the base service uses for install statuses, local-only
 * sync and launching. The install check runs first and caches the located paths that the game scan
 * then reads; without them the scan returns no games and rechecks on the slower install interval.
 * Each scan re-registers watches on the three folders and picks a poll interval from its result.
 * Launching and launcher store pages go through battlenet URIs opened by the shell.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Services.Accounts.Launchers.BattleNet;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers;

public class BattleNetLauncherService : WatchedLauncherService<BattleNetGame>, IBattleNetLauncherService
{
    private readonly BattleNetLibraryScanner _scanner;
    private readonly TimeProvider _time;
    private BattleNetFiles? _files;

    // The agent's database and aggregate export change when the library does; the
    // client config and cached data change when the local profile does.
    private static readonly IReadOnlyList<string> _agentFiles = ["product.db", "aggregate.json"];
    private static readonly IReadOnlyList<string> _clientFiles = ["Battle.net.config"];
    private static readonly IReadOnlyList<string> _clientDataFiles = ["CachedData.db"];

    // Recheck cadence while the scan may be stale, and while the launcher is not installed.
    private static readonly TimeSpan _recheckInterval = TimeSpan.FromSeconds(15);
    private static readonly TimeSpan _installRecheckInterval = TimeSpan.FromSeconds(30);

    public BattleNetLauncherService(
        [FromKeyedServices(LibraryType.Local)] ILibraryStore libraryStore,
        ILogger<BattleNetLauncherService> logger,
        IBrowserLauncher browserLauncher,
        ILocalLibraryService localLibraryService,
        TimeProvider timeProvider,
        IMainThreadDispatcher mainThreadDispatcher)
        : base(libraryStore, logger, browserLauncher, localLibraryService, timeProvider, mainThreadDispatcher)
    {
        _scanner = new(logger);
        _time = timeProvider;
    }

    public override long ProductSourceId => 6;

    public override string ProductSourceInternalName => "BattleNet";

    protected override bool InstallsOnLaunch => true;

    protected override bool GetLauncherIsInstalled()
    {
        // Cached here because GetAllGames reads it; the base initializer runs this check right
        // before the scan, so the two stay in step.
        _files = FindFiles();
        return _files is not null;
    }

    protected virtual BattleNetFiles? FindFiles()
    {
        var files = new BattleNetFiles(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Battle.net", "Agent"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Battle.net", "Battle.net.config"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Battle.net"));

        // Only the product database's presence decides installation; the config file and data
        // folder are not checked here.
        return File.Exists(files.ProductDb) ? files : null;
    }

    protected override Dictionary<string, BattleNetGame> GetAllGames()
    {
        if (!ConfirmLauncherIsInstalled() || _files is not { } files)
        {
            // With no launcher, there is nothing to watch, so it keeps polling at the slower
            // interval to notice a later install.
            PollEvery(_installRecheckInterval);
            return [];
        }

        Watch([
            new WatchedFolder(files.AgentFolder, _agentFiles),
            new WatchedFolder(Path.GetDirectoryName(files.ClientConfigFile)!, _clientFiles),
            new WatchedFolder(files.ClientDataFolder, _clientDataFiles)
        ]);

        var parsed = _scanner.Scan(files, _time.GetUtcNow().UtcDateTime);
        // Keys ignore case, so source lookups by InstallationId match regardless of case; two
        // entries whose GameIds differ only in case would make ToDictionary throw. A null scan
        // keeps a copy of the previous games, so a failed read does not reset every source to
        // Owned.
        var games = parsed?.ToDictionary(
            entry => entry.GameId,
            ToBattleNetGame,
            StringComparer.OrdinalIgnoreCase)
            ?? new Dictionary<string, BattleNetGame>(AllGames, StringComparer.OrdinalIgnoreCase);

        // Poll quickly while a game is downloading or installing; recheck at the slower
        // interval while the scan may be stale.
        var isTransferring = games.Values.Any(game => game.InstallStatus is InstallStatus.Installing);
        // Example: one game Paused and none Installing gives the 15-second recheck; a good scan
        // with nothing installing, paused or missing from the catalog passes null.
        var needsRecheck = parsed is null || games.Values.Any(game => game.InstallStatus == InstallStatus.Paused) || _scanner.CatalogIncomplete;

        PollEvery(isTransferring ? PollInterval : (needsRecheck ? _recheckInterval : null));
        return games;
    }

    private static BattleNetGame ToBattleNetGame(BattleNetLibraryEntry entry)
    {
        return new BattleNetGame
        {
            InstallationId = entry.GameId
        ,   Name = entry.Name
        ,   LaunchUri = entry.LaunchUri
        ,   InstallStatus = entry.InstallStatus
        ,   InstallProgress = entry.InstallProgress
        ,   Platform = UnflaggedGamePlatformType.BattleNet
        };
    }

    protected override ValueTask<bool> LaunchGame(InventoryGameSource source)
    {
        // Returning false for a game the scan did not see lets the base service fall through to
        // the store pages.
        if (!AllGames.TryGetValue(source.InstallationId, out var game))
        {
            return ValueTask.FromResult(false);
        }

        // A missing LaunchUri falls back to the bare battlenet URI built from the game id.
        var uri = game.LaunchUri ?? $"battlenet://{source.InstallationId}";
        Process.Start(new ProcessStartInfo { FileName = uri, UseShellExecute = true });
        return ValueTask.FromResult(true);
    }

    protected override ValueTask<bool> OpenStorePageInLauncher(InventoryGameSource source)
    {
        // Also needs a scanned game, so unknown ids go on to the browser store page.
        if (!AllGames.ContainsKey(source.InstallationId))
        {
            return ValueTask.FromResult(false);
        }

        var uri = $"battlenet://{source.InstallationId}";
        Process.Start(new ProcessStartInfo { FileName = uri, UseShellExecute = true });
        return ValueTask.FromResult(true);
    }

    protected override async Task OpenGenericPageInBrowser()
    {
        var uri = new Uri("https://us.shop.battle.net/");
        await _browserLauncher.OpenAsync(uri);
    }
}
