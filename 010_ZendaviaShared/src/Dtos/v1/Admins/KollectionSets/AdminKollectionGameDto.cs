namespace Zendavia.Shared.Dtos.v1.Admins.KollectionSets;

/// <summary>
/// A game inside a kollection as the admin routes return it, ordered by SortOrder.
/// </summary>
public class AdminKollectionGameDto
{
    public long Id { get; set; }
    public long ProductId { get; set; }
    public long SortOrder { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public string? Name { get; set; }
}
