/*
 * Country ids, written to JSON by name; numbering follows CurrencyId, e.g. Japan and JPY are both
 * 3.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums.EntityIds;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum CountryId
{
    UnitedStates = 1,
    Canada = 2,
    Japan = 3,
    HongKong = 4
}
