/*
 * Per-game option kinds numbered 1 to 5, covering favorite and hidden flags for library and
 * streaming.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameOptionType
{
    LibraryFavorite = 1,
    LibraryHidden,
    RecentHidden,
    StreamingFavorite,
    StreamingHidden
}
