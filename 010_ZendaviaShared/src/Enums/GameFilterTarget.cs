/*
 * Filter target, either Library (1) or GeForce (2); the value 0 matches neither.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameFilterTarget
{
    Library = 1,
    GeForce = 2
}
