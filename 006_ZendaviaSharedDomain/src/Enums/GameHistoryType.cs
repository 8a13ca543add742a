/*
 * Game history entry type; Accessed (1) is the single member.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameHistoryType
{
    Accessed = 1
}
