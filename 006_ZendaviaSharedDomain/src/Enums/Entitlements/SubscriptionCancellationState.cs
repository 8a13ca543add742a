/*
 * Cancellation state of a subscription, including a cancel scheduled at period end.
 */
namespace Zendavia.Shared.Domain.Enums.Entitlements;

public enum SubscriptionCancellationState
{
    None = 1,
    ScheduledAtPeriodEnd = 2,
    Canceled = 3
}
