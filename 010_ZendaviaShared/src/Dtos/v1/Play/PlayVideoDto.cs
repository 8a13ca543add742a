/*
 * Init-only video with an empty-string default URL and an optional thumbnail.
 */
namespace Zendavia.Shared.Dtos.v1.Play;

public sealed class PlayVideoDto
{
    public string Url { get; init; } = "";
    public string? ThumbnailUrl { get; init; }
}
