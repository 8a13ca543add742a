/*
 * Payment processors: Unknown is 0, so defaults read as Unknown, and Stripe is 1.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <example>
/// 0
/// </example>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ZendaviaPaymentProcessor
{
    Unknown = 0,
    Stripe = 1,
}
