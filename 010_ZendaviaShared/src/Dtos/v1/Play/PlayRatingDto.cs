/*
 * Init-only rating: an id and optional body, name and image strings.
 */
namespace Zendavia.Shared.Dtos.v1.Play;

public sealed class PlayRatingDto
{
    public long Id { get; init; }
    public string? RatingBody { get; init; }
    public string? RatingName { get; init; }
    public string? RatingImage { get; init; }
}
