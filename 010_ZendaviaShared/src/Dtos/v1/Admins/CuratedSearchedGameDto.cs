/*
 * Curated search hit. Name defaults to empty text, and the title card may be null.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class CuratedSearchedGameDto : DtoBase
{
    public string Name { get; set; } = string.Empty;
    public string? BackgroundTitleCard { get; set; }
}
