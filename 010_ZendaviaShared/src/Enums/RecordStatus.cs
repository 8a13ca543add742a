/*
 * Record states with fixed values 0 to 3; Active is 0, so defaults read as Active.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <example>
/// 0
/// </example>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum RecordStatus
{
    Active      = 0,
    Deleted     = 1,
    Archived    = 2,
    Forgotten   = 3
}
