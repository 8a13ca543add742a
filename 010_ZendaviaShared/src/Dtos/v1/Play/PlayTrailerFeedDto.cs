namespace Zendavia.Shared.Dtos.v1.Play;

/// <summary>
/// One page of the trailer feed; Items is never null, so an empty page is an empty list.
/// </summary>
public sealed class PlayTrailerFeedDto
{
    public List<PlayFeedItemDto> Items { get; init; } = [];

    /// <summary>Opaque ranking offset; null → no further pages.</summary>
    public string? NextCursor { get; init; }
}
