/*
 * Defines the JSON shape of an incoming analytics event, mapped to snake_case keys: a top-level
 * event record with a nested context of page, campaign and client-library details. Every field
 * except Type is nullable, so keys missing from the JSON are left null.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Contracts.Analytics;

/// <summary>
/// Properties holds JsonElement values, so event-specific fields of any JSON kind are kept as-is
/// instead of being bound to fixed types.
/// </summary>
public sealed record AnalyticsIngestEvent(
    [property: JsonPropertyName("message_id")] string? MessageId,
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("event_name")] string? EventName,
    [property: JsonPropertyName("timestamp")] DateTimeOffset? Timestamp,
    [property: JsonPropertyName("schema_version")] int? SchemaVersion,
    [property: JsonPropertyName("properties")] Dictionary<string, JsonElement>? Properties,
    [property: JsonPropertyName("context")] AnalyticsIngestContext? Context);

/// <summary>
/// The page, campaign and library records are nested here, so code outside must refer to them
/// through AnalyticsIngestContext.
/// </summary>
public sealed record AnalyticsIngestContext(
    [property: JsonPropertyName("page")] AnalyticsIngestContext.AnalyticsIngestPage? Page,
    [property: JsonPropertyName("campaign")] AnalyticsIngestContext.AnalyticsIngestCampaign? Campaign,
    [property: JsonPropertyName("library")] AnalyticsIngestContext.AnalyticsIngestLibrary? Library,
    [property: JsonPropertyName("locale")] string? Locale,
    [property: JsonPropertyName("timezone")] string? Timezone)
{
    /// <summary>
    /// Each page field is a plain nullable string; no URL parsing happens at this layer.
    /// </summary>
    public sealed record AnalyticsIngestPage(
        [property: JsonPropertyName("path")] string? Path,
        [property: JsonPropertyName("referrer")] string? Referrer,
        [property: JsonPropertyName("search")] string? Search,
        [property: JsonPropertyName("title")] string? Title,
        [property: JsonPropertyName("url")] string? Url);

    /// <summary>
    /// Besides the five named campaign fields, the four ad-click identifier keys are kept as raw
    /// strings.
    /// </summary>
    public sealed record AnalyticsIngestCampaign(
        [property: JsonPropertyName("name")] string? Name,
        [property: JsonPropertyName("source")] string? Source,
        [property: JsonPropertyName("medium")] string? Medium,
        [property: JsonPropertyName("term")] string? Term,
        [property: JsonPropertyName("content")] string? Content,
        [property: JsonPropertyName("gclid")] string? Gclid,
        [property: JsonPropertyName("gbraid")] string? Gbraid,
        [property: JsonPropertyName("wbraid")] string? Wbraid,
        [property: JsonPropertyName("fbclid")] string? Fbclid);

    /// <summary>
    /// Version is a string, not a parsed version number.
    /// </summary>
    public sealed record AnalyticsIngestLibrary(
        [property: JsonPropertyName("name")] string? Name,
        [property: JsonPropertyName("version")] string? Version);
}
