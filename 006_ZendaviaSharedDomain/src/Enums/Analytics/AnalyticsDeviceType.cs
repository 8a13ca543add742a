/*
 * Device type for analytics, written to JSON as its name; Unknown is the zero default, and
 * renaming a member changes the JSON text.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums.Analytics;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AnalyticsDeviceType
{
    Unknown = 0,
    Console = 1,
    Desktop = 2,
    Mobile = 3,
    Tablet = 4,
    Television = 5,
    Wearable = 6
}
