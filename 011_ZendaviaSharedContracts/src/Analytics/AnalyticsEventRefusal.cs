/*
 * Record of one refused analytics event, with its JSON field names fixed as index, message_id and
 * reason.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Contracts.Analytics;

public sealed record AnalyticsEventRefusal(
    [property: JsonPropertyName("index")] int Index,
    [property: JsonPropertyName("message_id")] string MessageId,
    [property: JsonPropertyName("reason")] string Reason);
