/*
 * Commerce operation kinds for payments, products and subscriptions, numbered from 0, so an unset
 * value reads as PaymentSucceeded.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum CommerceOperationType
{
    PaymentSucceeded = 0,
    PaymentFailed = 1,
    ProductCreated = 2,
    ProductUpdated = 3,
    ProductDeleted = 4,
    SubscriptionCreated = 5,
    SubscriptionDeleted = 6,
    SubscriptionPaused = 7,
    SubscriptionResumed = 8,
    SubscriptionUpdated = 9
}
