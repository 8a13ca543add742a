/*
 * Backfill states numbered 0 to 3; Running is the default value.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum IgdbBackfillStatus
{
    Running,
    Paused,
    Completed,
    Failed
}
