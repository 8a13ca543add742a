/*
 * A search result with the game name, an optional cover and an optional parental rating.
 */
namespace Zendavia.Shared.Dtos.v1;

public class SearchGameDto: DtoBase
{
    public required string Name { get; set; }
    
    public string? Cover { get; set; }

    public ParentalRatingDto? Rating { get; set; }
}
