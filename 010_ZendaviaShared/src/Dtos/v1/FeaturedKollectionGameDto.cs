namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// Game entry of a featured collection; it carries no cover, description, sources or developers.
/// </summary>
public class FeaturedKollectionGameDto : DtoBase
{
    public required string Name { get; set; }

    public long ProductId { get; set; }

    public long SortOrder { get; set; }

    public string? BackgroundTitleCard { get; set; }

    public string? Icon { get; set; }

    public string? Background { get; set; }

    public ParentalRatingDto? Rating { get; set; }

    public ICollection<GameLinkDto> Links { get; set; } = new List<GameLinkDto>();

    public ICollection<GameMediumDto> Media { get; set; } = new List<GameMediumDto>();

    public ICollection<GameMediumDto> Videos { get; set; } = new List<GameMediumDto>();
}
