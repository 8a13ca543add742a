/*
 * Profile list kinds; Bookmarks, with value 1, is the only member.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ProfileGameListType
{
    Bookmarks = 1
}
