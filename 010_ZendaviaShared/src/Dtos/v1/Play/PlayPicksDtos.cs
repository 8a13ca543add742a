/*
 * Request and response for a picks call. The request takes an optional prompt, time budget, mood
 * and count, plus exclusion lists. The response returns picks and mobile picks under a
 * PickSessionId, with RemainingToday and UpgradeUrl.
 */
namespace Zendavia.Shared.Dtos.v1.Play;

public sealed class PlayPicksRequestDto {
    public string? Prompt { get; init; }
    public int? TimeBudgetMinutes { get; init; }
    public string? Mood { get; init; }
    public int? Count { get; init; }
    /// <summary>
    /// Exclusions are split by id kind: numeric product ids here, and string external ids for
    /// mobile entries on the next line.
    /// </summary>
    public List<long> ExcludedProductIds { get; init; } = [];
    public List<string> ExcludedMobileExternalIds { get; init; } = [];
    /// <summary>
    /// Falls back to "playable_now" when the caller omits it.
    /// </summary>
    public string Scope { get; init; } = "playable_now";
    public Guid RequestId { get; init; }
    public string? PersonaId { get; init; }
}

public sealed class PlayPicksResponseDto {
    public Guid PickSessionId { get; init; }
    public string? Text { get; init; }
    public List<PlayPickDto> Picks { get; init; } = [];
    public string Access { get; init; } = "";
    public List<PlayMobilePickDto> MobilePicks { get; init; } = [];
    public string? DiscoveryStatus { get; init; }
    public int? RemainingToday { get; init; }
    public string? UpgradeUrl { get; init; }
}
