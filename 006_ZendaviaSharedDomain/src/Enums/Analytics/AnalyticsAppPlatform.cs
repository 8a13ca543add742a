/*
 * Analytics app platform, written to JSON by member name, with Unknown as the zero default.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums.Analytics;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AnalyticsAppPlatform
{
    Unknown = 0,
    Desktop = 1,
    Mobile = 2,
    Web = 3
}
