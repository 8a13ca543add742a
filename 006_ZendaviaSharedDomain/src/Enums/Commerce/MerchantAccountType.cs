/*
 * Merchant account type: Platform (1) or ThirdParty (2).
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum MerchantAccountType
{
    Platform = 1,
    ThirdParty = 2
}
