/*
 * Metadata kinds numbered 1 to 5 starting from Boolean; the default 0 matches none.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameMetadataType
{
    Boolean = 1,
    Genre,
    InputDevice,
    Tag,
    Vibe
}
