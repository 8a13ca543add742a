/*
 * Cart item states from New through the refund outcomes, numbered 0 to 6 and written to JSON by
 * name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum CartItemStatus
{
    New,
    Completed,
    RefundRequested,
    RefundDenied,
    Refunded,
    RefundFailed,
    RefundCanceled
}
