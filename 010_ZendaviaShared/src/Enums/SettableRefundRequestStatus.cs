/*
 * Two refund statuses whose values, 20 and 30, match Approved and Denied in RefundRequestStatus.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <example>
/// 0
/// </example>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum SettableRefundRequestStatus
{
    Approved    = 20,
    Denied      = 30
}
