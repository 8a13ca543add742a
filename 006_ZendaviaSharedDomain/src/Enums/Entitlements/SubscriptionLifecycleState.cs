/*
 * Subscription lifecycle state; its five names also appear in SubscriptionStatus, but numbers
 * differ after Active.
 */
namespace Zendavia.Shared.Domain.Enums.Entitlements;

public enum SubscriptionLifecycleState
{
    Pending = 1,
    Trialing = 2,
    Active = 3,
    Expired = 4,
    NeverStarted = 5
}
