namespace Zendavia.Shared.Dtos.v2.Analytics;

/// <summary>
/// Events sent together in one request.
/// </summary>
public class PublishAnalyticsEventBatchDto
{
    public List<PublishAnalyticsEventDto> Events { get; set; } = [];
}
