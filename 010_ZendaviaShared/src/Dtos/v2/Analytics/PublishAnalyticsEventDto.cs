namespace Zendavia.Shared.Dtos.v2.Analytics;

/// <summary>
/// One client analytics event; ClientEventId lets the server drop a resent duplicate.
/// </summary>
public class PublishAnalyticsEventDto
{
    public Guid ClientEventId { get; set; }
    public string EventType { get; set; } = string.Empty;
    public string? EventAction { get; set; }
    public DateTimeOffset EventTimestamp { get; set; }
    public Dictionary<string, object> Properties { get; set; } = new();
}
