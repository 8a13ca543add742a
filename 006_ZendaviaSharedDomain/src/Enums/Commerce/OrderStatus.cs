/*
 * Overall order status in eleven values; numbers differ from OrderEventType, e.g. Disputed is 11
 * here and 12 there.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum OrderStatus
{
    Draft = 1,
    PaymentPending = 2,
    PaymentFailed = 3,
    Paid = 4,
    Processing = 5,
    Completed = 6,
    PartiallyRefunded = 7,
    Refunded = 8,
    Canceled = 9,
    Abandoned = 10,
    Disputed = 11
}
