/*
 * Subscription event kinds; numbers skip 3 and 10, so a value of 3 or 10 matches no member and
 * Enum.IsDefined returns false.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce.Events;

public enum SubscriptionEventType
{
    Created = 1,
    TrialStarted = 2,
    TrialExpired = 4,
    Started = 5,
    Renewed = 6,
    UpgradedTier = 7,
    DowngradedTier = 8,
    PaymentFailed = 9,
    CancellationScheduled = 11,
    CancellationUnscheduled = 12,
    Canceled = 13,
    Expired = 14,
    StartFailed = 15
}
