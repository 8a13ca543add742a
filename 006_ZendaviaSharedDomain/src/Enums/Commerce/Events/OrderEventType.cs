/*
 * Order event kinds covering payment, fulfillment, refund, cancellation, abandonment and disputes;
 * numbers do not line up with OrderStatus, e.g. Canceled is 10 here and 9 there.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce.Events;

public enum OrderEventType
{
    Created = 1,
    PaymentInitiated = 2,
    PaymentSucceeded = 3,
    PaymentFailed = 4,
    FulfillmentStarted = 5,
    FulfillmentCompleted = 6,
    RefundInitiated = 7,
    PartiallyRefunded = 8,
    Refunded = 9,
    Canceled = 10,
    Abandoned = 11,
    Disputed = 12,
    DisputeWon = 13,
    DisputeLost = 14
}
