/*
 * Game entry paged inside PublicSearchDto.ZendaviaGames, with a required name, optional artwork
 * and an optional rating.
 */
namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicGameDto : DtoBase {
    public required string Name { get; set; }
    public string? Cover { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public ParentalRatingDto? Rating { get; set; }
}
