/*
 * Rebuilds a game launcher's current state by replaying its text log one line at a time. Read
 * feeds each line to Add, which strips a timestamped prefix and tries the message against a series
 * of patterns in turn. Matches update per-game GameLog entries, kept in a dictionary keyed
 * case-insensitively by game id. ToLog snapshots those entries into BsgLauncherLog and BsgGameLog
 * records, working out update progress from the recorded file sizes.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Zendavia.Services.Accounts.Launchers.Battlestate;

/// <summary>The launcher's live state, rebuilt from <c>Logs</c>.</summary>
public sealed record BsgLauncherLog(IReadOnlyDictionary<string, BsgGameLog> Games, bool LauncherOpen)
{
}

/// <summary>Folds a launcher log into its end state. Everything before the
/// last <c>Starting launcher</c> line is discarded, so a crash mid-update
/// does not linger.</summary>
public sealed partial class BsgLauncherLogReader
{
    private readonly Dictionary<string, GameLog> _games = new(StringComparer.OrdinalIgnoreCase);
    private bool _open;
    /// <summary>
    /// The game whose update state last became downloading, checking or installing.
    /// Installed-update lines name no game, so they are credited to it; it stays set until the next
    /// launcher start.
    /// </summary>
    private GameLog? _updating;

    /// <summary>Reads one launcher log.</summary>
    /// <param name="stream">The log; closed when reading finishes.</param>
    public static BsgLauncherLog Read(Stream stream)
    {
        var parser = new BsgLauncherLogReader();
        // Disposing the reader also closes the stream.
        using var reader = new StreamReader(stream);
        for (var line = reader.ReadLine(); line is not null; line = reader.ReadLine())
            parser.Add(line);
        return parser.ToLog();
    }

    /// <summary>Folds one log line into the state.</summary>
    public void Add(string line)
    {
        // Expects a timestamp, a bracketed upper-case level and then the message; lines not in
        // that form change nothing.
        var timestamp = Line().Match(line);
        if (!timestamp.Success)
            return;

        var message = timestamp.Groups["message"].Value;
        if (message.StartsWith("Starting launcher v.", StringComparison.Ordinal))
        {
            // A launcher start wipes all per-game state, so only events after the last start
            // count.
            _games.Clear();
            _updating = null;
            _open = true;
            return;
        }
        if (message.StartsWith("Application closed", StringComparison.Ordinal))
        {
            _open = false;
            return;
        }

        var state = StateChange().Match(message);
        if (state.Success)
        {
            // Ids have the form name.branch, such as EscapeFromTarkov.live, and are created on
            // first mention.
            var game = Game(state.Groups["game"].Value);
            if (state.Groups["kind"].Value == "State")
                game.State = state.Groups["to"].Value;
            else
            {
                game.UpdateState = state.Groups["to"].Value;
                // Only an Idle to DownloadingUpdate change resets the counted files; entering
                // downloading from any other state keeps adding to the same set.
                if (state.Groups["from"].Value == "Idle" &&
                    game.UpdateState == "DownloadingUpdate")
                    game.StartUpdateSet();
                if (game.UpdateState is "DownloadingUpdate" or "ConsistencyChecking" or "InstallingUpdate")
                    _updating = game;
            }
            return;
        }

        var installed = InstalledGame().Match(message);
        if (installed.Success)
        {
            Game(installed.Groups["game"].Value).InstalledVersion = installed.Groups["version"].Value;
            return;
        }
        var size = UpdateFileSize().Match(message);
        if (size.Success)
        {
            // The path carries game and branch as separate segments, so they are joined with a dot
            // to match the ids from state lines: /EscapeFromTarkov/client/live/... becomes
            // EscapeFromTarkov.live.
            var game = Game($"{size.Groups["game"].Value}.{size.Groups["branch"].Value}");
            // Installed entries are built as from-to, so a file's size counts toward install
            // progress only when its pair has that same form.
            var file = size.Groups["pair"].Value;
            // For example, "has a size of 1.5 MB" gives 1.5 × 1048576 = 1572864 bytes. A repeated
            // line for the same file overwrites its size rather than adding to it.
            game.Sizes[file] = double.Parse(size.Groups["size"].Value, CultureInfo.InvariantCulture) *
                _units[size.Groups["unit"].Value];
            return;
        }
        var downloaded = UpdateFileDownloaded().Match(message);
        if (downloaded.Success)
        {
            Game($"{downloaded.Groups["game"].Value}.{downloaded.Groups["branch"].Value}")
                .Downloaded.Add(downloaded.Groups["pair"].Value);
            return;
        }
        var installedFile = UpdateFileInstalled().Match(message);
        // Skipped when no update has been seen since the launcher started.
        if (installedFile.Success && _updating is { } updatingGame)
        {
            updatingGame.Installed.Add($"{installedFile.Groups["from"].Value}-{installedFile.Groups["to"].Value}");
            // Each installed step moves the version forward to its target.
            updatingGame.InstalledVersion = installedFile.Groups["to"].Value;
        }
    }

    /// <summary>The log's present state.</summary>
    public BsgLauncherLog ToLog() => new(
        _games.ToDictionary(game => game.Key, game => game.Value.ToLog(), StringComparer.OrdinalIgnoreCase),
        _open);

    private GameLog Game(string key)
    {
        if (!_games.TryGetValue(key, out var game))
            _games[key] = game = new GameLog();
        return game;
    }

    /// <summary>
    /// Units are binary multiples, so KB means 1024 bytes.
    /// </summary>
    private static readonly Dictionary<string, double> _units = new(StringComparer.Ordinal)
    {
        ["B"] = 1, ["KB"] = 1024, ["MB"] = 1024 * 1024, ["GB"] = Math.Pow(1024, 3), ["TB"] = Math.Pow(1024, 4),
    };

    private sealed class GameLog
    {
        public string? State { get; set; }
        public string? UpdateState { get; set; }
        public string? InstalledVersion { get; set; }
        /// <summary>
        /// The setter is private so that StartUpdateSet can swap in a fresh collection.
        /// </summary>
        public Dictionary<string, double> Sizes { get; private set; } = new(StringComparer.Ordinal);
        public HashSet<string> Downloaded { get; private set; } = new(StringComparer.Ordinal);
        public HashSet<string> Installed { get; private set; } = new(StringComparer.Ordinal);

        /// <summary>Starts recounting an update set from scratch.</summary>
        public void StartUpdateSet()
        {
            Sizes = new Dictionary<string, double>(StringComparer.Ordinal);
            Downloaded = new HashSet<string>(StringComparer.Ordinal);
            Installed = new HashSet<string>(StringComparer.Ordinal);
        }

        public BsgGameLog ToLog()
        {
            var total = Sizes.Values.Sum();
            // When no sizes were recorded, progress is reported as unknown (null) rather than as
            // zero.
            if (total <= 0)
                return new BsgGameLog(State, UpdateState, InstalledVersion, Progress: null);

            // Once installing has begun or any step has installed, progress follows installed
            // files; before that it follows downloads. Example: sizes a=100 and b=300, Downloaded
            // {a}, not installing, gives 100/400 = 0.25.
            var done = UpdateState == "InstallingUpdate" || Installed.Count > 0 ? Installed : Downloaded;
            // Clamping keeps the fraction within 0 to 1 even when finished files carry sizes that
            // overlap or were counted twice.
            var value = Sizes.Where(file => done.Contains(file.Key)).Sum(file => file.Value) / total;
            return new BsgGameLog(State, UpdateState, InstalledVersion,
                Progress: Math.Clamp(value, 0, 1));
        }
    }

    /// <summary>
    /// Each pattern has a one-second match timeout. The optional \r is dropped from the captured
    /// message.
    /// </summary>
    [GeneratedRegex(@"^\d{4}\.\d{2}\.\d{2} \d{2}:\d{2}:\d{2}\.\d{3} [-+]\d{2}:\d{2} +\[[A-Z]+\] (?<message>.*?)\r?$", RegexOptions.None, 1000)]
    private static partial Regex Line();
    [GeneratedRegex(@"^(?<kind>Update state|State) changed\. (?<game>[\w-]+\.[\w-]+): (?<from>\w+) -> (?<to>\w+)", RegexOptions.None, 1000)]
    private static partial Regex StateChange();
    [GeneratedRegex(@"^(?<game>[\w-]+\.[\w-]+) has installed game (?<version>\S+)", RegexOptions.None, 1000)]
    private static partial Regex InstalledGame();
    [GeneratedRegex(@"^\(DWN\d+\) The file /(?<game>[\w-]+)/client/(?<branch>[\w-]+)/updates/\S*/Client\.(?<pair>\S+)\.update has a size of (?<size>\d+(?:\.\d+)?) (?<unit>B|KB|MB|GB|TB)\b", RegexOptions.None, 1000)]
    private static partial Regex UpdateFileSize();
    [GeneratedRegex(@"^\(DWN\d+\) Multichannel download of /(?<game>[\w-]+)/client/(?<branch>[\w-]+)/updates/\S*/Client\.(?<pair>\S+)\.update is completed", RegexOptions.None, 1000)]
    private static partial Regex UpdateFileDownloaded();
    /// <summary>
    /// Has no game or branch in it; Add credits the match to _updating.
    /// </summary>
    [GeneratedRegex(@"^Update from (?<from>\S+) to (?<to>\S+) successfully installed", RegexOptions.None, 1000)]
    private static partial Regex UpdateFileInstalled();
}
