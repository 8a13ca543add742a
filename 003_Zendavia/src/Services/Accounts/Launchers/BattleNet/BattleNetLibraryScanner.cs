/*
 * Builds a Battle.net game list by merging the product database of installs with optional sources:
 * the aggregate listing for names and launch URIs, the client config's paused installs, recent
 * agent-log progress, and the account catalog. Scan reads the product database first and stops if
 * that fails. Any other missing or unreadable source just adds nothing. Installed entries are
 * added before owned-only catalog entries, and each uses a normalized game id as its key, so the
 * first entry for an id wins. The parsed catalog stays on the instance across calls, and
 * CatalogIncomplete reports the last catalog read.
 */
using Zendavia.Shared.Enums;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers.BattleNet;

public sealed class BattleNetLibraryScanner(ILogger logger)
{
    /// <summary>
    /// Agent-log updates older than this, measured against the caller's `now`, are treated as
    /// stale. For example, one stamped 20 seconds earlier is dropped.
    /// </summary>
    public static readonly TimeSpan LiveWindow = TimeSpan.FromSeconds(15);
    /// <summary>
    /// Product codes in this set are skipped when installs are listed.
    /// </summary>
    private static readonly HashSet<string> _notGames = new(StringComparer.OrdinalIgnoreCase)
    {
        "agent",
        "bna",
    };
    /// <summary>
    /// Applied before the known-games lookup, so both "s2" and "starcraft" resolve to the same
    /// entry.
    /// </summary>
    private static readonly Dictionary<string, string> _gameIdAliases = new(StringComparer.OrdinalIgnoreCase)
    {
        ["s2"] = "starcraft",
        ["hsb"] = "WTCG",
        ["wow_classic"] = "WoWC",
        ["wow_classic_era"] = "WoWC",
    };
    /// <summary>
    /// Lookup is case-insensitive, but GameId returns the stored spelling, so "wow" comes back as
    /// "WoW".
    /// </summary>
    private static readonly Dictionary<string, (string GameId, string Name)> _knownGames =
        new[]
        {
            ("ANBS", "Diablo Immortal"),
            ("AQUA", "Avowed"),
            ("ARIS", "Doom The Dark Ages"),
            ("ARK", "The Outer Worlds 2"),
            ("AUKS", "Call of Duty"),
            ("D1", "Diablo"),
            ("D3", "Diablo III"),
            ("FORE", "Call of Duty Vanguard"),
            ("Fen", "Diablo IV"),
            ("GRY", "Warcraft Rumble"),
            ("Hero", "Heroes of the Storm"),
            ("LBRA", "Tony Hawk's Pro Skater 3 + 4"),
            ("NINA", "Call of Duty Modern Warfare II"),
            ("ODIN", "Call of Duty Modern Warfare"),
            ("OSI", "Diablo II Resurrected"),
            ("PNTA", "Call of Duty Modern Warfare III"),
            ("Pro", "Overwatch"),
            ("S1", "StarCraft Remastered"),
            ("SCOR", "Sea of Thieves"),
            ("VIPR", "Black Ops 4"),
            ("W1", "Warcraft I"),
            ("W1R", "Warcraft I Remastered"),
            ("W2", "Warcraft II"),
            ("W2R", "Warcraft II Remastered"),
            ("W3", "Warcraft III"),
            ("WTCG", "Hearthstone"),
            ("WoW", "World of Warcraft"),
            ("WoWC", "World of Warcraft Classic"),
            ("ZEUS", "Call of Duty Black Ops Cold War"),
            ("starcraft", "StarCraft II"),
        }.ToDictionary(game => game.Item1, StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Set only inside ReadCatalog. If Scan returns early because the product database failed, this
    /// keeps its value from the previous scan.
    /// </summary>
    public bool CatalogIncomplete { get; private set; }

    /// <summary>
    /// Returns null when Battle.net's product database exists but cannot be read right now.
    /// </summary>
    public IReadOnlyList<BattleNetLibraryEntry>? Scan(BattleNetFiles files, DateTime now)
    {
        // TryRead fails both when the file is absent and when it is unreadable. The File.Exists
        // check tells the two apart: absent gives an empty library, unreadable gives null.
        if (!TryRead(files.ProductDb, BattleNetProductDbReader.Read, out var installs))
        {
            return File.Exists(files.ProductDb) ? null : Array.Empty<BattleNetLibraryEntry>();
        }
        // If the aggregate lists a product code more than once, the first listing is kept.
        var needsUpdate = TryRead(files.Aggregate, BattleNetClientFilesReader.ReadAggregate, out var listed)
            ? listed.GroupBy(game => game.ProductCode, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(group => group.Key, group => group.First(), StringComparer.OrdinalIgnoreCase)
            : new Dictionary<string, BattleNetListedGame>();
        var paused = TryRead(files.ClientConfigFile, BattleNetClientFilesReader.ReadPausedInstalls, out var pausedInstalls)
            ? pausedInstalls
            : new HashSet<string>();
        var live = LiveUpdates(files.AgentFolder, now);
        var (account, programs) = ReadCatalog(files);
        // Inverts the catalog into install uid → program. When several programs claim one uid, the
        // first is kept.
        var programByInstall = programs
            .SelectMany(program => program.InstallUids.Select(uid => (uid, program)))
            .GroupBy(install => install.uid, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(group => group.Key, group => group.First().program, StringComparer.OrdinalIgnoreCase);
        var result = new Dictionary<string, BattleNetLibraryEntry>(StringComparer.OrdinalIgnoreCase);
        foreach (var install in installs.Where(install => !_notGames.Contains(install.ProductCode)))
        {
            var listedGame = needsUpdate.GetValueOrDefault(install.ProductCode);
            var program = programByInstall.GetValueOrDefault(install.Uid);
            // A paused flag from the client config stops live agent progress from being reported.
            var (status, progress) = Status(install, live.GetValueOrDefault(install.Uid), paused.Contains(install.Uid));
            // The catalog's program id is preferred, and the install's product code is the
            // fallback. Either one is then normalized through GameId.
            var gameId = GameId(program?.ProgramId ?? install.ProductCode);
            // TryAdd keeps the first install seen for a game id, so a second install with the same
            // id is dropped.
            result.TryAdd(gameId, new BattleNetLibraryEntry(
                gameId,
                listedGame?.Name ?? program?.Name ?? KnownName(gameId) ?? install.Uid,
                listedGame?.LaunchUri,
                status,
                progress));
        }
        // Owned-but-not-installed games need a known account. TryAdd leaves entries that were
        // already added as installs untouched.
        if (account is not null)
        {
            foreach (var program in programs.Where(program => program.IsOwnedBy(account)))
            {
                var gameId = GameId(program.ProgramId);
                result.TryAdd(gameId, new BattleNetLibraryEntry(gameId, program.Name, null, InstallStatus.Owned, null));
            }
        }
        return result.Values.ToList();
    }

    /// <summary>
    /// For example, "hsb" becomes "WTCG" through the alias table and then matches a known game,
    /// which returns "WTCG". An id found in neither table is returned as given.
    /// </summary>
    private static string GameId(string id)
    {
        var alias = _gameIdAliases.GetValueOrDefault(id, id);
        return _knownGames.TryGetValue(alias, out var known) ? known.GameId : alias;
    }

    private static string? KnownName(string gameId) =>
        _knownGames.TryGetValue(gameId, out var known) ? known.Name : null;

    /// <summary>
    /// Holds the catalog root hash together with the games parsed from that root. It is reused
    /// while the root hash stays the same.
    /// </summary>
    private (string Hash, IReadOnlyList<BattleNetCatalogGame> Games)? _catalog;

    private (BattleNetAccount? Account, IReadOnlyList<BattleNetCatalogGame> Programs) ReadCatalog(BattleNetFiles files)
    {
        // Reset first, so every return path below leaves a value for this scan.
        CatalogIncomplete = false;
        if (!TryReadCachedData(files.CachedData, out var cached))
        {
            // A missing cached-data file means there is no catalog, which is not an error. Only a
            // file that exists but can't be read marks the catalog incomplete.
            CatalogIncomplete = File.Exists(files.CachedData);
            return (null, Array.Empty<BattleNetCatalogGame>());
        }
        var hash = cached.CatalogRoot;
        // An absent or malformed root yields no catalog games but still keeps the account. This
        // case is not flagged as incomplete.
        if (hash is null || !BattleNetCatalogReader.IsHash(hash))
        {
            return (cached.Account, Array.Empty<BattleNetCatalogGame>());
        }
        // The parsed catalog is kept until the catalog root itself changes.
        if (_catalog?.Hash == hash)
        {
            return (cached.Account, _catalog.Value.Games);
        }
        // The root file lists the hashes of fragment files, and each fragment is read separately
        // below.
        if (!TryRead(BattleNetCatalogReader.CachedFile(files.CatalogCache, hash), BattleNetCatalogReader.ReadFragmentHashes, out var buckets))
        {
            CatalogIncomplete = true;
            return (cached.Account, Array.Empty<BattleNetCatalogGame>());
        }
        var games = new List<BattleNetCatalogGame>();
        var complete = true;
        foreach (var bucket in buckets)
        {
            if (TryRead(BattleNetCatalogReader.CachedFile(files.CatalogCache, bucket), BattleNetCatalogReader.ReadGames, out var programs))
            {
                games.AddRange(programs);
            }
            else
            {
                // A failed fragment is skipped so the games from the other fragments are still
                // returned.
                complete = false;
            }
        }
        // An incomplete pass is not kept, so the next scan reads the fragments again.
        _catalog = complete ? (hash, games) : null;
        CatalogIncomplete = !complete;
        return (cached.Account, games);
    }

    private bool TryReadCachedData(string file, out BattleNetCachedData cached)
    {
        // Gives callers a non-null value even on the failure paths.
        cached = new BattleNetCachedData(null, null);
        if (!File.Exists(file))
        {
            return false;
        }
        try
        {
            cached = BattleNetCachedDataReader.Read(file);
            return true;
        }
        catch (Exception exception) when (exception is SqliteException or InvalidDataException)
        {
            logger.LogWarning(exception, "Skipped unreadable Battle.net file {FileName}", Path.GetFileName(file));
            return false;
        }
    }

    /// <summary>
    /// Checks run in priority order. If the install is playable, it is Installed. Otherwise, a
    /// fresh unpaused live update gives Installing with live progress, unless the user paused it. A
    /// record that is installed but not playable is Owned. Anything else falls back to the stored
    /// progress.
    /// </summary>
    private static (InstallStatus Status, double? Progress) Status(BattleNetProductInstall install, BattleNetLiveUpdate? live, bool userPaused)
    {
        if (install.Installed && install.Playable)
        {
            return (InstallStatus.Installed, null);
        }
        if (live is { Paused: false } && !userPaused)
        {
            return (InstallStatus.Installing, live.Progress);
        }
        if (install.Installed)
        {
            return (InstallStatus.Owned, null);
        }
        // Reached when the install is not installed and no live update applies. A user pause gives
        // Paused, and otherwise the state is Installing, both with the product database's
        // progress.
        return (userPaused ? InstallStatus.Paused : InstallStatus.Installing, install.UpdateProgress);
    }

    private IReadOnlyDictionary<string, BattleNetLiveUpdate> LiveUpdates(string agentFolder, DateTime now)
    {
        var log = NewestLog(agentFolder);
        if (log is null)
        {
            return new Dictionary<string, BattleNetLiveUpdate>();
        }
        if (!TryRead(log, BattleNetAgentLogReader.ReadLatestUpdates, out var updates))
        {
            return new Dictionary<string, BattleNetLiveUpdate>();
        }
        // The cutoff includes the boundary: an update exactly 15 seconds before `now` is kept.
        return updates
            .Where(update => now - update.Value.Time <= LiveWindow)
            .ToDictionary(update => update.Key, update => update.Value, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Looks in every Agent.* folder's Logs subfolder and picks the Agent-*.log with the latest
    /// write time. Returns null when the folder or logs are absent or cannot be listed.
    /// </summary>
    private string? NewestLog(string agentFolder)
    {
        try
        {
            return Directory.Exists(agentFolder)
                ? new DirectoryInfo(agentFolder)
                    .EnumerateDirectories("Agent.*")
                    .Select(version => new DirectoryInfo(Path.Combine(version.FullName, "Logs")))
                    .Where(logs => logs.Exists)
                    .SelectMany(logs => logs.EnumerateFiles("Agent-*.log"))
                    .MaxBy(file => file.LastWriteTimeUtc)?.FullName
                : null;
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            logger.LogWarning(exception, "Skipped unlistable Battle.net agent logs");
            return null;
        }
    }

    /// <summary>
    /// Opens with FileShare.ReadWrite | FileShare.Delete so that other handles writing or deleting
    /// the file do not block the read. Only the listed I/O and data exceptions are caught and
    /// logged, and any other exception still propagates.
    /// </summary>
    private bool TryRead<T>(string file, Func<Stream, T> read, out T result)
    {
        // Callers only use result when this returns true.
        result = default!;
        if (!File.Exists(file))
        {
            return false;
        }
        try
        {
            using var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            result = read(stream);
            return true;
        }
        catch (Exception exception) when (exception is InvalidDataException or IOException or UnauthorizedAccessException)
        {
            logger.LogWarning(exception, "Skipped unreadable Battle.net file {FileName}", Path.GetFileName(file));
            return false;
        }
    }
}
