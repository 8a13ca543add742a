/*
 * Payment states with New pinned to 0, so defaults read as New; the rest count up to Canceled at
 * 4.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <example>
/// 0
/// </example>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PaymentProcessingStatus
{
    New = 0,
    Processing,
    Completed,
    Failed,
    Canceled,
}
