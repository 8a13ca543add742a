/*
 * A game entry with favorite and hidden flags, a required name and external id, an optional cover
 * and a parental rating.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW;

public class GeForceNOWGameDto : DtoBase
{
    public required string Name { get; set; }
    public string? Cover { get; set; }
    public bool Favorite { get; set; }
    public bool Hidden { get; set; }
    public required string ExternalId { get; set; }
    public ParentalRatingDto Rating { get; set; }
}
