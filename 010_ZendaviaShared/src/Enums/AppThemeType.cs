/*
 * Dark or Light theme, written to JSON by name; Dark is the default value, 0.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AppThemeType
{
    Dark,
    Light
}
