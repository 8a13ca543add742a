/*
 * Reads an app string of ";"-separated key=value pairs into Platform and Version for JSON
 * analytics output. Keys are case-sensitive, unlisted keys are ignored, and later duplicates
 * overwrite earlier ones.
 */
using System.Text.Json.Serialization;
using Zendavia.Shared.Enums.Analytics;

namespace Zendavia.Shared.Utilities.Analytics;

public class AnalyticsAppContext
{
    public AnalyticsAppContext(string appString)
    {
        if (string.IsNullOrWhiteSpace(appString)) return;

        var segments = appString.Split(';');
        foreach (var segment in segments)
        {
            var keyValue = segment.Split('=');
            // "v=1=2" splits into three parts and is dropped, as is a segment with no "=".
            if (keyValue.Length != 2) continue;
            switch (keyValue[0])
            {
                case "p":
                    // Enum.TryParse ignores case and also accepts numeric text, so "p=7" stores 7
                    // even if no member has that value.
                    Platform = Enum.TryParse<AnalyticsAppPlatform>(keyValue[1], true, out var analyticsPlatform)
                        ? analyticsPlatform
                        : AnalyticsAppPlatform.Unknown;
                    break;
                case "v":
                    Version = keyValue[1];
                    break;
            }
        }
    }

    [JsonPropertyName("platform")]
    public AnalyticsAppPlatform Platform { get; set; }

    [JsonPropertyName("version")]
    public string Version { get; set; } = "Unknown";
}
