namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// One suggested-game slot to create, keyed by product and product source, ordered by SortOrder.
/// </summary>
public class CreateSuggestedGameDto
{
    public long ProductId { get; set; }
    public long ProductSourceId { get; set; }
    public int SortOrder { get; set; }
}
