/*
 * Refund extent of a payment, with the same names and numbers as OrderRefundState.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum PaymentRefundState
{
    None = 1,
    Partial = 2,
    Full = 3
}
