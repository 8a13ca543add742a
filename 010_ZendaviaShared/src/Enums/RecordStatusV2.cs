/*
 * Byte-backed record states 0 to 2. Value 2 means AdminOnly here, whereas in RecordStatus it means
 * Archived.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <example>
/// 0
/// </example>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum RecordStatusV2: byte
{
    Active      = 0,
    Deleted     = 1,
    AdminOnly   = 2
}
