/*
 * Merchant account status, from NewlyCreated (1) to Disabled (5).
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum MerchantAccountStatus
{
    NewlyCreated = 1,
    Active = 2,
    MissingInformation = 3,
    RequiresReview = 4,
    Disabled = 5
}
