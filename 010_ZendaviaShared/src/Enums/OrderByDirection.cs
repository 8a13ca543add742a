/*
 * Sort direction; Asc is 0 and the default, and JSON uses the names.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum OrderByDirection
{
    Asc,
    Desc
}
