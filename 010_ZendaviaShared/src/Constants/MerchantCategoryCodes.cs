/*
 * Merchant category code values, kept as strings; only code 5816 is defined.
 */
namespace Zendavia.Shared.Constants;

public static class MerchantCategoryCodes
{
    public const string Code5816DigitalGoodsGames = "5816";
}
