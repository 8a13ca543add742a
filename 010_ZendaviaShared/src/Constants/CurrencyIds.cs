/*
 * Fixed long ids for four currencies: USD, CAD, JPY and HKD, numbered 1 to 4.
 */
namespace Zendavia.Shared.Constants;

public static class CurrencyIds
{
    public const long USD = 1;
    public const long CAD = 2;
    public const long JPY = 3;
    public const long HKD = 4;
}
