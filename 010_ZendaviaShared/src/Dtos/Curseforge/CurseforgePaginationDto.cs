namespace Zendavia.Shared.Dtos.Curseforge;

/// <summary>
/// The paging block of a CurseForge search response.
/// </summary>
public class CurseforgePaginationDto
{
    public int Index { get; set; }
    public int PageSize { get; set; }
    public int ResultCount { get; set; }
    public long TotalCount { get; set; }
}
