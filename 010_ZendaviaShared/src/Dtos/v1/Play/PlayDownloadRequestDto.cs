/*
 * Request with an optional email, and a reply whose SentTo must be set at construction.
 */
namespace Zendavia.Shared.Dtos.v1.Play;

public sealed class PlayDownloadLinkRequestDto {
    public string? Email { get; init; }
}

public sealed class PlayDownloadLinkSentDto {
    public required string SentTo { get; init; }
}
