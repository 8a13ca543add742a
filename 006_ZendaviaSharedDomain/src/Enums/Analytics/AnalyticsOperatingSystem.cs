/*
 * Operating system for analytics, written to JSON by name, with Unknown as the zero default.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums.Analytics;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AnalyticsOperatingSystem
{
    Unknown = 0,
    Android = 1,
    iOS = 2,
    Linux = 3,
    MacOS = 4,
    Windows = 5
}
