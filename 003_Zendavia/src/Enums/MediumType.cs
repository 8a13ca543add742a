/*
 * Content medium of text, image or video, serialized by name through JsonStringEnumConverter.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum MediumType
{
    Text,
    Image,
    Video,
}
