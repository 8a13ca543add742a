/*
 * Payment processor ids; Stripe (1) is the single member.
 */
namespace Zendavia.Shared.Domain.Enums.EntityIds;

public enum PaymentProcessorId
{
    Stripe = 1
}
