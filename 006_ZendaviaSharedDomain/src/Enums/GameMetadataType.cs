/*
 * Kind of game metadata entry, from key features to player modes, written to JSON by name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameMetadataType
{
    KeyFeature = 1,
    Genre = 2,
    InputDevice = 3,
    Tag = 4,
    Vibe = 5,
    PlayerMode = 6
}
