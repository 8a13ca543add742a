/*
 * Subscription status in eight values; Expired is 7 here but 4 in SubscriptionLifecycleState.
 */
namespace Zendavia.Shared.Domain.Enums.Entitlements;

public enum SubscriptionStatus
{
    Pending = 1,
    Trialing = 2,
    Active = 3,
    PastDue = 4,
    CancelPending = 5,
    Canceled = 6,
    Expired = 7,
    NeverStarted = 8
}
