using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Zendavia.Services.Accounts.Launchers.BattleNet;

/// <summary>One <c>/update</c> response the agent has sent to the Battle.net client.</summary>
/// <param name="Time">When the response was sent, in UTC.</param>
/// <param name="Progress">How much of the title has been fetched, from 0 to 1.</param>
/// <param name="Paused">True while the agent has paused its downloads.</param>
public sealed record BattleNetLiveUpdate(DateTime Time, double Progress, bool Paused);

/// <summary>
/// Reads Battle.net's agent log: the JSON it answers each title's <c>/update</c> polls
/// with, which carries how much of a download the agent has fetched and whether it is paused.
/// </summary>
public static partial class BattleNetAgentLogReader
{
    /// <summary>
    /// The bytes read from the end of the log -- enough that each title's most recent
    /// <c>/update</c> answer is in them.
    /// </summary>
    public const int TailBytes = 512 * 1024;

    /// <summary>
    /// The latest response in the tail, per product code. The agent answers every title's
    /// <c>/update</c> separately, so the log is a scattered per-title history; every answer in
    /// the tail is read, and the last one for each title is kept.
    /// </summary>
    public static IReadOnlyDictionary<string, BattleNetLiveUpdate> ReadLatestUpdates(Stream stream)
    {
        // Only a seekable stream longer than the tail is moved; a shorter log, or one that cannot
        // seek, is read from its current position.
        if (stream.CanSeek && stream.Length > TailBytes)
        {
            stream.Seek(-TailBytes, SeekOrigin.End);
        }
        // The buffer is always the full tail size, so a short log leaves its end unused and only
        // the first read bytes are decoded.
        var buffer = new byte[TailBytes];
        // Stops at end of stream rather than throwing, so a log under 512 KB yields fewer bytes,
        // and an empty one yields no matches.
        var read = stream.ReadAtLeast(buffer, buffer.Length, throwOnEndOfStream: false);
        var text = Encoding.UTF8.GetString(buffer, 0, read);
        // Product codes differ in case across lines, so they are keyed without regard to case.
        var latest = new Dictionary<string, BattleNetLiveUpdate>(StringComparer.OrdinalIgnoreCase);
        try
        {
            foreach (Match match in UpdateResponse().Matches(text))
            {
                if (ReadUpdate(match) is { } update)
                {
                    // Matches come in log order, so a later answer for the same title overwrites
                    // an earlier one.
                    latest[match.Groups["uid"].Value] = update;
                }
            }
        }
        catch (RegexMatchTimeoutException)
        {
            // Only a pathological line runs past the timeout; what was read so far is kept.
        }
        return latest;
    }

    private static BattleNetLiveUpdate? ReadUpdate(Match match)
    {
        // Battle.net writes its log timestamps in UTC.
        if (!DateTime.TryParseExact(match.Groups["time"].Value, "yyyy-MM-dd HH:mm:ss",
            CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal,
            out var second))
        {
            return null;
        }
        // The log writes four fraction digits, which are added here as ten-thousandths of a second.
        var time = second.AddTicks(int.Parse(match.Groups["ms"].Value, CultureInfo.InvariantCulture) * (TimeSpan.TicksPerSecond / 10000));
        try
        {
            using var json = JsonDocument.Parse(match.Groups["json"].Value);
            var root = json.RootElement;
            // An answer without a numeric progress is skipped rather than counted as zero.
            if (root.ValueKind != JsonValueKind.Object || !root.TryGetProperty("progress", out var progress)
                || progress.ValueKind != JsonValueKind.Number)
            {
                return null;
            }
            // A missing or non-true paused flag reads as not paused.
            var paused = root.TryGetProperty("paused", out var isPaused) && isPaused.ValueKind == JsonValueKind.True;
            // Progress outside 0 to 1 is clamped, so 1.2 becomes 1 and -0.1 becomes 0.
            return new BattleNetLiveUpdate(time, Math.Clamp(progress.GetDouble(), 0, 1), paused);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    /// <summary>
    /// One <c>/update</c> round-trip: the agent's request, the 200 it answers with, and
    /// the JSON body.
    /// </summary>
    [GeneratedRegex(@"\[I (?<time>\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2})\.(?<ms>\d{4})\] Request GET /update/(?<uid>[A-Za-z0-9_\-]+) ?\r?\nResponse 200 \([^)\r\n]*\): (?<json>\{.*?\r?\n\})", RegexOptions.Singleline | RegexOptions.CultureInvariant, 1000)]
    private static partial Regex UpdateResponse();
}
