/*
 * Medium kinds Text, Image and Video, written to JSON by name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum MediumType
{
    Text,
    Image,
    Video
}
