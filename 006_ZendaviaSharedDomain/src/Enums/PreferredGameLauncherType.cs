/*
 * Preferred launcher kind for games: library or streaming.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PreferredGameLauncherType
{
    Library = 1,
    Streaming = 2
}
