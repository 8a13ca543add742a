/*
 * Profile game list type; Bookmarks (1) is the single member.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ProfileGameListType
{
    Bookmarks = 1
}
