/*
 * Payment standing of a subscription: Current (1) or PastDue (2).
 */
namespace Zendavia.Shared.Domain.Enums.Entitlements;

public enum SubscriptionPaymentState
{
    Current = 1,
    PastDue = 2
}
