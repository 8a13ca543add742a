/*
 * Refund event kinds whose numbers line up with RefundStatus, e.g. Submitted and Processing are
 * both 4.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce.Events;

public enum RefundEventType
{
    Created = 1,
    Approved = 2,
    Denied = 3,
    Submitted = 4,
    Succeeded = 5,
    Failed = 6,
    Canceled = 7
}
