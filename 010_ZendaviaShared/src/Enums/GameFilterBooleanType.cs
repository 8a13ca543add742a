/*
 * Hidden is pinned to 1, and the later members count up to Streamable at 4.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameFilterBooleanType
{
    Hidden = 1,
    Favorited,
    Installed,
    Streamable
}
