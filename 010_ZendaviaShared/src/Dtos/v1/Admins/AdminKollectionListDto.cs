/*
 * Admin view of a Kollection list. Only Name must be set; the rest are a sort order, a variant,
 * five display flags and a count of the list's games.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminKollectionListDto : DtoBase
{
    public required string Name { get; set; }
    public long SortOrder { get; set; }
    public long Variant { get; set; }
    public bool Enabled { get; set; }
    public bool IsMobile { get; set; }
    public bool Featured { get; set; }
    public bool Trending { get; set; }
    public bool ZendaviaPlus { get; set; }
    public int GameCount { get; set; }
}
