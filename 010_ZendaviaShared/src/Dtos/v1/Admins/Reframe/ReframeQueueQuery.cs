using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Admins.Reframe;

/// <summary>
/// One page of the reframe review queue, filtered by state and, when set, by hold.
/// </summary>
public class ReframeQueueQuery
{
    public ReframeQueueState State { get; set; }
    public string? Hold { get; set; }
    public int Page { get; set; }
    public int PageSize { get; set; }
}
