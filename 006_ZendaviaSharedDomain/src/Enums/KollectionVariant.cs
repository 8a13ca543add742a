/*
 * Kollection variant; Normal is 0, so an unset value reads as Normal.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum KollectionVariant
{
    Normal = 0,
    SlantedOverlay = 1
}
