/*
 * Refund extent of an order, none, partial or full; same numbers as PaymentRefundState.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum OrderRefundState
{
    None = 1,
    Partial = 2,
    Full = 3
}
