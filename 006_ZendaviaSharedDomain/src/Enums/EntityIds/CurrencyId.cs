/*
 * Currency ids named by ISO 4217 code, numbered 1 to 4.
 */
namespace Zendavia.Shared.Domain.Enums.EntityIds;

public enum CurrencyId
{
    USD = 1,
    CAD = 2,
    JPY = 3,
    HKD = 4
}
