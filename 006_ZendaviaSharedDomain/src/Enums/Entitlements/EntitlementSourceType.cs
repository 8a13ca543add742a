/*
 * Source that granted an entitlement: system, purchase, promotion or admin.
 */
namespace Zendavia.Shared.Domain.Enums.Entitlements;

public enum EntitlementSourceType
{
    System = 1,
    Purchase = 2,
    Promotion = 3,
    Admin = 4
}
