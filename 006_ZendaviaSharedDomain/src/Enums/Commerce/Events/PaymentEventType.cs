/*
 * Payment event kinds; Succeeded through Disputed (3 to 8) share names and numbers with
 * PaymentStatus, while 9 to 13 cover dispute outcomes, refund reversal and inquiries.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce.Events;

public enum PaymentEventType
{
    Created = 1,
    StartedProcessing = 2,
    Succeeded = 3,
    Failed = 4,
    PartiallyRefunded = 5,
    Refunded = 6,
    Canceled = 7,
    Disputed = 8,
    DisputeWon = 9,
    DisputeLost = 10,
    RefundReversed = 11,
    DisputeInquiryOpened = 12,
    DisputeInquiryClosed = 13
}
