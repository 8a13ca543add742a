/*
 * Build environment kind, Debug, Demo or Release, serialized to JSON as its name string.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Enums;
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum EnvironmentType
{
    Debug,
    Demo,
    Release,
}
