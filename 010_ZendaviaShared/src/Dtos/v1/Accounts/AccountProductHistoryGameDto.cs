/*
 * Describes a game entry in an account's product history, with a required name and an optional
 * action type, images and parental rating.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountProductHistoryGameDto : DtoBase
{
    public required string Name { get; set; }
    public string? ActionType { get; set; }
    public string? Cover { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public ParentalRatingDto? Rating { get; set; }
}
