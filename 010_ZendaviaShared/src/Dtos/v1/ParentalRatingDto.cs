/*
 * A parental rating with optional rating body, rating name and rating image.
 */
namespace Zendavia.Shared.Dtos.v1;

public class ParentalRatingDto : DtoBase
{
    public string? RatingBody { get; set; }
    
    public string? RatingName { get; set; }

    public string? RatingImage { get; set; }
}
