using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Contracts.Analytics;

/// <summary>
/// Request for <c>POST /api/analytics/events</c>.
/// Backward-compatible: <c>sent_at</c> is optional (absent in legacy payloads).
/// Items in <c>events</c> are kept as <see cref="JsonElement"/> so the handler can
/// distinguish legacy events from envelope events without double-deserializing.
/// </summary>
public sealed record AnalyticsIngestRequest(
    [property: JsonPropertyName("sent_at")] DateTimeOffset? SentAt,
    [property: JsonPropertyName("events")] List<JsonElement> Events)
{
    /// <summary>
    /// Returns true when the list is non-empty and every element is a legacy event
    /// (an object with neither a non-null <c>type</c> nor a non-null <c>event_name</c> property).
    /// </summary>
    [JsonIgnore]
    public bool IsLegacyShape => Events is { Count: > 0 } && Events.TrueForAll(IsLegacyItem);

    /// <summary>
    /// Decides per element; one non-object or one item carrying type or event_name makes the whole
    /// batch non-legacy, since IsLegacyShape requires all items to pass.
    /// </summary>
    private static bool IsLegacyItem(JsonElement item)
    {
        if (item.ValueKind != JsonValueKind.Object) return false;
        // Names match case-insensitively, and a property explicitly set to null is treated as
        // absent, so {"type": null} still counts as legacy.
        return !item.EnumerateObject().Any(static member =>
            member.Value.ValueKind != JsonValueKind.Null &&
            (string.Equals(member.Name, "type", StringComparison.OrdinalIgnoreCase) ||
             string.Equals(member.Name, "event_name", StringComparison.OrdinalIgnoreCase)));
    }
}
