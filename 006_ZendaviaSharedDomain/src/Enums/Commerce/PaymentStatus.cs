/*
 * Payment status in eight values, numbered 1 to 8.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum PaymentStatus
{
    Pending = 1,
    Processing = 2,
    Succeeded = 3,
    Failed = 4,
    PartiallyRefunded = 5,
    Refunded = 6,
    Canceled = 7,
    Disputed = 8
}
