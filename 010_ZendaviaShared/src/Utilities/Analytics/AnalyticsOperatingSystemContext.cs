/*
 * Reads an OS string of ";"-separated key=value pairs: "n" sets Name and "v" sets Version. For
 * example, "n=x;v=14" sets Version to "14" and sets Name to Unknown unless "x" parses as an enum
 * member.
 */
using System.Text.Json.Serialization;
using Zendavia.Shared.Enums.Analytics;

namespace Zendavia.Shared.Utilities.Analytics;

public class AnalyticsOperatingSystemContext
{
    public AnalyticsOperatingSystemContext(string? osString)
    {
        // Null or blank input leaves Version at "Unknown" and Name at the enum's default value.
        if (string.IsNullOrWhiteSpace(osString)) return;

        var segments = osString.Split(';');
        foreach (var segment in segments)
        {
            var keyValue = segment.Split('=');
            if (keyValue.Length != 2) continue;
            switch (keyValue[0])
            {
                case "n":
                    Name = Enum.TryParse<AnalyticsOperatingSystem>(keyValue[1], true, out var analyticsOs)
                        ? analyticsOs
                        : AnalyticsOperatingSystem.Unknown;
                    break;
                case "v":
                    Version = keyValue[1];
                    break;
            }
        }
    }

    [JsonPropertyName("name")]
    public AnalyticsOperatingSystem Name { get; set; }

    [JsonPropertyName("version")]
    public string Version { get; set; } = "Unknown";
}
