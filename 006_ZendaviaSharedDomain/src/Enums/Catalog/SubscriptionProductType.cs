/*
 * Subscription product types; Platform (1) is the single member.
 */
namespace Zendavia.Shared.Domain.Enums.Catalog;

public enum SubscriptionProductType
{
    Platform = 1
}
