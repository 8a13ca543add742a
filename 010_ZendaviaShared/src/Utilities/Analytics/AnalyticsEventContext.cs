/*
 * Bundles the OS, device and app contexts for one event, each parsed from its own raw string. A
 * null string leaves that context at its defaults, and the three parts are fixed after
 * construction.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Utilities.Analytics;

public class AnalyticsEventContext
{
    public AnalyticsEventContext(string? osString, string? deviceString, string? appString)
    {
        OperatingSystem = new AnalyticsOperatingSystemContext(osString);
        Device = new AnalyticsDeviceContext(deviceString);
        App = new AnalyticsAppContext(appString);
    }

    [JsonPropertyName("os")]
    public AnalyticsOperatingSystemContext OperatingSystem { get; }
    [JsonPropertyName("device")]
    public AnalyticsDeviceContext Device { get; }
    [JsonPropertyName("app")]
    public AnalyticsAppContext App { get; }
}
