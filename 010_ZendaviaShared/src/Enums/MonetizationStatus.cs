/*
 * Monetization states 0 to 2; Incomplete is the default value.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum MonetizationStatus
{
    Incomplete,
    Processing,
    Complete
}
