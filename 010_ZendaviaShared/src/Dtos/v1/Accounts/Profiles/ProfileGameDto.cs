/*
 * A game shown on a profile: required name, optional icon, cover and parental rating.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Profiles;
public class ProfileGameDto : DtoBase
{
    public required string Name { get; set; }
    public string? Icon { get; set; }
    public string? Cover { get; set; }
    public ParentalRatingDto? Rating { get; set; }
}
