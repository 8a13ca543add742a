/*
 * Payment settlement state; 1 to 4 match PaymentStatus, but Canceled is 5 here and 7 there.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum PaymentSettlementState
{
    Pending = 1,
    Processing = 2,
    Succeeded = 3,
    Failed = 4,
    Canceled = 5
}
