/*
 * Payment state of an order, with None as 1 rather than 0.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum OrderPaymentState
{
    None = 1,
    Pending = 2,
    Failed = 3,
    Paid = 4
}
