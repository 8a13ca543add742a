/*
 * Dark or light theme choice, written to JSON as the member name by the string enum converter.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AppThemeType
{
    Dark,
    Light
}
