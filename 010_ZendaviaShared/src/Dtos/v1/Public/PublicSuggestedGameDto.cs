/*
 * Suggested game details: name, artwork, rating, developer and publisher collections, icon, and
 * release date.
 */
namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicSuggestedGameDto : DtoBase {
    public required string Name { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public string? Background { get; set; }
    public string? Cover { get; set; }
    public ParentalRatingDto? Rating { get; set; }
    public ICollection<DeveloperDto> Developers { get; set; } = [];
    public ICollection<PublisherDto> Publishers { get; set; } = [];
    public string? Icon { get; set; }
    /// <summary>
    /// ReleaseDateUtc may be null, while RawReleaseDate is a separate string that defaults to empty
    /// rather than null.
    /// </summary>
    public DateTime? ReleaseDateUtc { get; set; }
    public string RawReleaseDate { get; set; } = string.Empty;
}
