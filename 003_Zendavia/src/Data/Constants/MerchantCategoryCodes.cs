/*
 * Merchant category codes kept as string constants, so they compare directly with text values.
 */
namespace Zendavia.Data.Constants;

public static class MerchantCategoryCodes
{
    public const string Code5816DigitalGoodsGames = "5816";
}
