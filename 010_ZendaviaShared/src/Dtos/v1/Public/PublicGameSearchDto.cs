/*
 * Slim search result: a required name, plus an optional title card image and rating.
 */
namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicGameSearchDto : DtoBase {
    public required string Name { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public ParentalRatingDto? Rating { get; set; }
}
