/*
 * Feed item plus the Why text and an optional Source for one pick.
 */
namespace Zendavia.Shared.Dtos.v1.Play;

public sealed class PlayPickDto : PlayFeedItemDto {
    public string Why { get; init; } = "";

    public string? Source { get; init; }
}
