/*
 * List kinds numbered 1 to 3 starting from GlobalKollection; JSON uses the names.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameListType
{
    GlobalKollection = 1,
    GlobalSuggestedGames,
    ProfileBookmarks
}
