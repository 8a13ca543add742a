/*
 * Operating systems: None is explicitly 0, then Windows is 1 and MacOS is 2.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <example>
/// 0
/// </example>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PlatformType
{
    None = 0,
    Windows,
    MacOS
}
