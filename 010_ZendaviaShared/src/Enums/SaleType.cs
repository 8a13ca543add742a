/*
 * Sale kinds Percentage (1) and Fixed (2); the value 0 matches neither.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum SaleType
{
    Percentage = 1,
    Fixed
}
