/*
 * Game option kinds: favorite or hidden for library and streaming, and hidden for recent; JSON
 * uses the names.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameOptionType
{
    LibraryFavorite = 1,
    LibraryHidden = 2,
    RecentHidden = 3,
    StreamingFavorite = 4,
    StreamingHidden = 5
}
