/*
 * Display variants: Normal is 0 and SlantedOverlay is 1; JSON uses the names.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum KollectionVariant
{
    Normal,
    SlantedOverlay
}
