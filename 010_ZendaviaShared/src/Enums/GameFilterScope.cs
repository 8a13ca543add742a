/*
 * Filter scope, either Global (1) or Profile (2); JSON writes the names.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameFilterScope
{
    Global = 1,
    Profile = 2
}
