/*
 * Two Kollection variants, serialized to JSON by name through JsonStringEnumConverter rather than
 * as numbers.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AdminKollectionVariants
{
    Normal,
    Special
}
