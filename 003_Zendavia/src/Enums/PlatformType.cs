/*
 * Target platform, with None as the default zero value, serialized by name in JSON.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PlatformType
{
    None,
    Windows,
    MacOS,
    Universal,
}
