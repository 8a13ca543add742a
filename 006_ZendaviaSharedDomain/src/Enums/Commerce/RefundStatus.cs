/*
 * Refund status, from PendingApproval (1) to Canceled (7).
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum RefundStatus
{
    PendingApproval = 1,
    Approved = 2,
    Denied = 3,
    Processing = 4,
    Succeeded = 5,
    Failed = 6,
    Canceled = 7
}
