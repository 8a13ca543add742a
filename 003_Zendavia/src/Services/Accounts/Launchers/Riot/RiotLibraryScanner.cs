using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zendavia.Shared.Enums;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers.Riot;

/// Reads the installed games and recent status updates the Riot Client wrote to its metadata and log folders.
public sealed class RiotLibraryScanner(ILogger logger, TimeZoneInfo? timeZone = null)
{
    /// A logged update counts as live only for this long.
    public static readonly TimeSpan LiveWindow = TimeSpan.FromSeconds(15);

    /// Riot's local launch products, stable game ids, display names, and official webpages.
    private static readonly (string Product, string GameId, string Name, string Website)[] _games =
    [
        (LeagueProduct, LeagueGameId, "League of Legends", "https://www.leagueoflegends.com/"),
        ("teamfighttactics", TeamfightTacticsGameId, "Teamfight Tactics", "https://teamfighttactics.leagueoflegends.com/"),
        ("valorant", "valorant", "VALORANT", "https://playvalorant.com/"),
        ("bacon", "legends-of-runeterra", "Legends of Runeterra", "https://playruneterra.com/"),
        ("lion", "2xko", "2XKO", "https://2xko.riotgames.com/"),
    ];

    private readonly ILogger _logger = logger;
    private readonly TimeZoneInfo _timeZone = timeZone ?? TimeZoneInfo.Local;

    /// The patchline whose metadata is read for every game.
    private const string Patchline = "live";

    /// League's launch product and the game ids that may share its record.
    private const string LeagueProduct = "league_of_legends";
    private const string LeagueGameId = "league-of-legends";
    private const string TeamfightTacticsGameId = "teamfight-tactics";

    /// The newest few client logs are enough to find a running update or a pause without parsing every log.
    private const int LogsToSearch = 5;

    /// Whether Riot's metadata folder records any installed game.
    public static bool RecordsInstalledGames(string metadataFolder) =>
        _games.Any(game => File.Exists(Path.Combine(metadataFolder, game.Product + "." + Patchline, game.Product + "." + Patchline + ".ok")));

    /// The Riot launch product for a stable Zendavia game id, when one is known.
    public static string? ProductFor(string gameId) => Find(gameId)?.Product;

    /// The official webpage for a stable Zendavia game id, when one is known.
    public static Uri? WebsiteFor(string gameId) => Find(gameId) is { } game ? new Uri(game.Website) : null;

    private static (string Product, string GameId, string Name, string Website)? Find(string gameId)
    {
        // The match ignores case, so "VALORANT" and "valorant" find the same game.
        foreach (var game in _games)
            if (game.GameId.Equals(gameId, StringComparison.OrdinalIgnoreCase))
                return game;

        return null;
    }

    /// Builds a library from Riot's local metadata and client logs.
    public RiotScan Scan(RiotFiles files, DateTimeOffset now)
    {
        var statuses = LatestStatuses(files.LogsFolder);
        var entries = new List<RiotLibraryEntry>();
        var issues = new List<string>();
        foreach (var game in _games)
        {
            var install = game.Product + "." + Patchline;
            var folder = Path.Combine(files.MetadataFolder, install);
            if (!TryReadInstallFolder(folder, install, out var installFolder))
            {
                // Unreadable metadata is reported by game id so the caller can tell it apart from
                // an uninstalled game.
                issues.Add(game.GameId);
                continue;
            }

            var hasInstallFolder = installFolder is not null && Directory.Exists(installFolder);
            // A null status means the game is not installed, so it is skipped rather than listed.
            if (Status(folder, install, hasInstallFolder, statuses.GetValueOrDefault(install), now) is (var status, var progress))
                entries.Add(new RiotLibraryEntry(game.GameId, game.Name, game.Product, status, progress));
        }

        /// When Teamfight Tactics has no record of its own, it is listed with League of Legends' status.
        if (entries.All(entry => entry.GameId != TeamfightTacticsGameId) &&
            !issues.Contains(TeamfightTacticsGameId) &&
            entries.FirstOrDefault(entry => entry.LaunchProduct == LeagueProduct) is { } league)
            entries.Add(league with { GameId = TeamfightTacticsGameId, Name = "Teamfight Tactics" });
        /// When League of Legends' metadata could not be read, Teamfight Tactics is reported as unreadable too.
        else if (entries.All(entry => entry.GameId != TeamfightTacticsGameId) &&
            !issues.Contains(TeamfightTacticsGameId) &&
            issues.Contains(LeagueGameId))
            issues.Add(TeamfightTacticsGameId);

        return new RiotScan(entries, issues);
    }

    private (InstallStatus Status, double? Progress)? Status(string folder, string install,
        bool hasInstallFolder, RiotPatchStatus? logged, DateTimeOffset now)
    {
        // Logged progress is a percentage, so 42 becomes 0.42, and values outside 0 to 100 are
        // clamped. Without a log entry the progress is 0.
        var progress = logged is null ? 0 : Math.Clamp(logged.Progress / 100.0, 0, 1);
        // A live update is reported even when the install folder is missing, because a first
        // install has no folder yet. A logged "Updating" older than LiveWindow falls through to
        // the checks below.
        if (logged?.Status == "Updating" &&
            now.UtcDateTime - logged.Time <= LiveWindow)
            return (InstallStatus.Installing, progress);

        if (!hasInstallFolder)
            return null;

        var hasInstallMarker = File.Exists(Path.Combine(folder, install + ".ok"));
        // A stale "Updating" on an install that lacks the .ok marker means the update stopped
        // partway, so it is shown as paused.
        if (logged?.Status == "Paused" ||
            (logged?.Status == "Updating" && !hasInstallMarker))
            return (InstallStatus.Paused, progress);
        if (!hasInstallMarker)
            return null;

        /// An update record written after the logged status decides whether an update is still due.
        var update = UpdateRecord(folder, install);
        // The update record only overrides the log when the client rewrote it after the logged
        // time. Both are compared as UTC, since GetLastWriteTimeUtc is UTC and logged.Time is
        // compared against now.UtcDateTime.
        if (logged?.Status is "UpToDate" or "OutOfDate" &&
            update is (var due, var finished) && finished > logged.Time)
            return due
                ? (InstallStatus.Queued, null)
                : (InstallStatus.Installed, null);

        return logged?.Status switch
        {
            "UpToDate" => (InstallStatus.Installed, null),
            "OutOfDate" or "NeedsRepair" or
                "Updating" => (InstallStatus.Queued, null),
            _ => update?.Due == true ? (InstallStatus.Queued, null) : (InstallStatus.Installed, null),
        };
    }

    private bool TryReadInstallFolder(string folder, string install, out string? installFolder)
    {
        var product = Path.Combine(folder, install + ".product_settings.yaml");
        installFolder = null;
        // A missing settings file is not a read failure: it returns true with a null folder, so
        // the game is simply left out rather than reported as an issue.
        return !File.Exists(product) ||
            TryRead(product, RiotClientFilesReader.ReadInstallPath, out installFolder);
    }

    private (bool Due, DateTime Finished)? UpdateRecord(string folder, string install)
    {
        var file = Path.Combine(folder, install + ".update-status.json");
        return TryRead(file, RiotClientFilesReader.ReadUpdateDue, out var due)
            ? (due, File.GetLastWriteTimeUtc(file))
            : null;
    }

    private IReadOnlyDictionary<string, RiotPatchStatus> LatestStatuses(string logsFolder)
    {
        var zone = _timeZone;
        // Logs are tried newest first, and the first one that yields any status wins, so older
        // logs never override a newer one.
        foreach (var file in NewestLogs(logsFolder))
            if (TryRead(file, stream => RiotClientLogReader.ReadLatestStatuses(stream, zone), out var result) &&
                result.Count > 0)
                return result;

        return new Dictionary<string, RiotPatchStatus>();
    }

    private IEnumerable<string> NewestLogs(string logsFolder)
    {
        try
        {
            return Directory.Exists(logsFolder)
                ? new DirectoryInfo(logsFolder).EnumerateFiles("*_Riot Client.log").OrderByDescending(file => file.LastWriteTimeUtc).
                    Take(LogsToSearch).Select(file => file.FullName).ToList()
                : [];
        }
        catch (Exception fault) when (fault is IOException or UnauthorizedAccessException)
        {
            _logger.LogWarning(fault, "Skipped unlistable Riot Client logs");
            return [];
        }
    }

    private bool TryRead<T>(string file, Func<Stream, T> read, out T result)
    {
        // On failure the result is default and must not be used; callers check the return value
        // first.
        result = default!;
        if (!File.Exists(file))
            return false;

        try
        {
            // The client keeps writing and rotating these files, so sharing read, write and delete
            // lets them be read while the launcher holds them open.
            using var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            result = read(stream);
            return true;
        }
        catch (Exception fault) when (fault is InvalidDataException or IOException or UnauthorizedAccessException)
        {
            _logger.LogWarning(fault, "Skipped unreadable Riot file {FileName}", Path.GetFileName(file));
            return false;
        }
    }
}
