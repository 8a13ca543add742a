/*
 * Nullable name, cover, title card and url for one entry in PublicSearchDto.IgdbGames.
 */
namespace Zendavia.Shared.Dtos.v1.Public;

public class IgdbGameDto {
    public string? name { get; set; }
    public string? Cover { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public string? url { get; set; }
}
