/*
 * Environment kinds Debug, Demo and Release, written to JSON by member name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum EnvironmentType
{
    Debug,
    Demo,
    Release
}
