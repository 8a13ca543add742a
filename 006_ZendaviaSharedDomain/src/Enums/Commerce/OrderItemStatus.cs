/*
 * Status of an order item, from Draft (1) to Abandoned (6).
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum OrderItemStatus
{
    Draft = 1,
    Pending = 2,
    Fulfilled = 3,
    Refunded = 4,
    Canceled = 5,
    Abandoned = 6
}
