/*
 * Reads a device string of ";"-separated key=value pairs: "t" sets Type, "b" sets Brand and "m"
 * sets Model. Unlisted keys and segments without exactly one "=" are ignored, and later duplicates
 * win.
 */
using System.Text.Json.Serialization;
using Zendavia.Shared.Enums.Analytics;

namespace Zendavia.Shared.Utilities.Analytics;

public class AnalyticsDeviceContext
{
    public AnalyticsDeviceContext(string deviceString)
    {
        // Null or blank input keeps Brand and Model at "Unknown", because property initializers
        // run before this body.
        if (string.IsNullOrWhiteSpace(deviceString)) return;

        var segments = deviceString.Split(';');
        foreach (var segment in segments)
        {
            var keyValue = segment.Split('=');
            if (keyValue.Length != 2) continue;
            switch (keyValue[0])
            {
                case "t":
                    Type = Enum.TryParse<AnalyticsDeviceType>(keyValue[1], true, out var analyticsDeviceType)
                        ? analyticsDeviceType
                        : AnalyticsDeviceType.Unknown;
                    break;
                case "b":
                    // Values are kept verbatim, so "b=" sets Brand to an empty string.
                    Brand = keyValue[1];
                    break;
                case "m":
                    Model = keyValue[1];
                    break;
            }
        }
    }

    [JsonPropertyName("type")]
    public AnalyticsDeviceType Type { get; set; }

    [JsonPropertyName("brand")]
    public string Brand { get; set; } = "Unknown";

    [JsonPropertyName("model")]
    public string Model { get; set; } = "Unknown";
}
