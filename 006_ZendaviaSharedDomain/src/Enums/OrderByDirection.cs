/*
 * Sort direction, written to JSON by name; Asc is 0 and so the default.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum OrderByDirection
{
    Asc = 0,
    Desc = 1
}
