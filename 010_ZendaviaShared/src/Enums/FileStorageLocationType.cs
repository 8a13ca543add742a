/*
 * Storage location kinds numbered 1 to 3 and written to JSON by name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FileStorageLocationType
{
    ZendaviaBucket = 1,
    Internet = 2,
    Local = 3
}
