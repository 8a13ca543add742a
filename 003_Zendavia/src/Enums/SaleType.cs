/*
 * Discount kind, percentage or fixed, written to JSON as the member name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum SaleType
{
    Percentage,
    Fixed
}
