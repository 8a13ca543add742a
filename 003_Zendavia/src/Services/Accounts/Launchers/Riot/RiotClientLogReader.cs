using System.IO;
using System.Text.RegularExpressions;

namespace Zendavia.Services.Accounts.Launchers.Riot;

public sealed record RiotPatchStatus(DateTime Time, string Status, double Progress);

/// Read the Riot Client's log for each product's latest patchline status. The first line gives
/// the local time logging started; each status line gives the seconds elapsed since then.
public static partial class RiotClientLogReader
{
    /// Each product patchline's latest status, keyed "product.patchline", with its time in UTC.
    public static IReadOnlyDictionary<string, RiotPatchStatus> ReadLatestStatuses(Stream stream, TimeZoneInfo zone)
    {
        using var reader = new StreamReader(stream);
        var anchor = LoggingStarted().Match(reader.ReadLine() ?? "");
        if (!anchor.Success)
        {
            throw new InvalidDataException("A Riot Client log does not start with the time logging started.");
        }
        // The start time is wall-clock time in the given zone; a time the zone skips cannot be converted.
        var naive = DateTime.ParseExact(anchor.Groups["time"].Value, "yyyy-MM-ddTHH:mm:ss.fff",
            System.Globalization.CultureInfo.InvariantCulture);
        if (zone.IsInvalidTime(naive)) throw new InvalidDataException(
            "A Riot Client log starts at a time its time zone skips.");
        // Converting once up front means each status time is the UTC start plus its offset, so a
        // later daylight-saving change in the zone does not shift it.
        var atUtc = TimeZoneInfo.ConvertTimeToUtc(naive, zone);
        var statuses = new Dictionary<string, RiotPatchStatus>(StringComparer.OrdinalIgnoreCase);
        // Later lines overwrite earlier ones per key, so each entry is the last status in the
        // file.
        while (reader.ReadLine() is { } raw)
        {
            // A cheap ordinal check skips most lines before the regex runs.
            if (!raw.Contains("HandleProductPatchlineStatusUpdate", StringComparison.Ordinal)) continue;
            var line = StatusLine().Match(raw);
            if (!line.Success) continue;
            // With the start at 10:00:00.000 UTC, an offset of 12.500 gives 10:00:12.500 UTC.
            statuses[$"{line.Groups["product"].Value}.{line.Groups["patchline"].Value}"] =
                new(atUtc.AddSeconds(double.Parse(line.Groups["offset"].Value, System.Globalization.CultureInfo.InvariantCulture)),
                    line.Groups["status"].Value,
                    double.Parse(line.Groups["progress"].Value, System.Globalization.CultureInfo.InvariantCulture));
        }
        return statuses;
    }

    /// <summary>
    /// Not anchored to the line start, so a prefix before the pipe is allowed.
    /// </summary>
    [GeneratedRegex(@"\| Logging started at (?<time>\d{4}-\d{2}-\d{2}T\d{2}:\d{2}:\d{2}\.\d{3})")]
    private static partial Regex LoggingStarted();

    /// <summary>
    /// The offset needs a decimal point; progress may be whole or fractional, and no range is
    /// enforced on it.
    /// </summary>
    [GeneratedRegex(@"^(?<offset>\d+\.\d+)\|[^|]*\| patch-proxy: HandleProductPatchlineStatusUpdate: productId: (?<product>[\w.-]+), patchlineId: (?<patchline>[\w.-]+), status: (?<status>\w+), progress: (?<progress>\d+(?:\.\d+)?)")]
    private static partial Regex StatusLine();
}
