/*
 * History entry kinds; only Accessed, with value 1, is defined.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameHistoryType
{
    Accessed = 1
}
