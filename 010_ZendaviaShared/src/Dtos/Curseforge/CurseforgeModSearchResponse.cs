/*
 * Search result envelope with a page of mods plus pagination details, both nullable.
 */
namespace Zendavia.Shared.Dtos.Curseforge;

public class CurseforgeModSearchResponse
{
    public List<CurseforgeGameModDto>? Data { get; set; }
    public CurseforgePaginationDto? Pagination { get; set; }
}
