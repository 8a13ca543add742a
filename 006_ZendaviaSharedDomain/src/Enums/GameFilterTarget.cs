/*
 * Target a game filter applies to, written to JSON by name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameFilterTarget
{
    Library = 1,
    GeForce = 2,
    Streamable = 3
}
