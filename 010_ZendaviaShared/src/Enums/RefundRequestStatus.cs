/*
 * Refund request states spaced by 10 starting from Pending. Approved (20) and Denied (30) match
 * SettableRefundRequestStatus, so casting between the two keeps their meaning.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <example>
/// 0
/// </example>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum RefundRequestStatus
{
    Pending     = 10,
    Approved    = 20,
    Denied      = 30,
    Succeeded   = 40,
    Failed      = 50,
    Canceled    = 60
}
