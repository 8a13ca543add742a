/*
 * Describes one product: title, artwork URLs, video, optional rating, genres, credits, release
 * year, routes and player modes. PlayPickDto extends it.
 */
namespace Zendavia.Shared.Dtos.v1.Play;

public class PlayFeedItemDto {
    public long ProductId { get; init; }
    public string Title { get; init; } = "";
    public string? CoverUrl { get; init; }
    public string? BackgroundUrl { get; init; }
    /// <summary>
    /// Video starts as a new instance, so it is non-null by default, unlike Rating; every list
    /// defaults to empty.
    /// </summary>
    public PlayVideoDto Video { get; init; } = new();
    public PlayRatingDto? Rating { get; init; }
    public List<string> Genres { get; init; } = [];
    public string? Developer { get; init; }
    public string? Publisher { get; init; }
    public int? ReleaseYear { get; init; }
    public List<PlayRouteDto> Routes { get; init; } = [];
    public List<string> PlayerModes { get; init; } = [];
    public string? ShortDescription { get; init; }
}
