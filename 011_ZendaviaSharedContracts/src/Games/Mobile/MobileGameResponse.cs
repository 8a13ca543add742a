namespace Zendavia.Shared.Contracts.Games.Mobile;

/// <summary>
/// Canonical content record of a mobile game in the `game` tenant catalog.
/// </summary>
public sealed record MobileGameResponse(
    Guid Id,
    string Store,
    string ExternalId,
    string Country,
    string StoreUrl,
    string Title,
    string? Subtitle,
    string? Description,
    string? Developer,
    DateTimeOffset? ReleaseDateUtc,
    double? RatingAverage,
    string? IconUrl,
    string? BackgroundUrl,
    string? VideoUrl,
    IReadOnlyList<string> ScreenshotUrls,
    IReadOnlyList<string> Categories)
{
    /// <summary>
    /// The single cover the mobile app shows.
    /// </summary>
    public string? CoverUrl { get; init; }

    /// <summary>
    /// Rating resolved from the import market and language. Null until the age rating is enriched.
    /// </summary>
    public MobileContentRating? ContentRating { get; init; }

    /// <summary>
    /// Where the game stands in the readiness curve: "enriching" (awaiting the content upsert) or
    /// "ready" (catalog-complete). The app renders enriching games with a distinct treatment.
    /// </summary>
    public string Readiness { get; init; } = "enriching";

    /// <summary>
    /// Fields still missing for full catalog readiness. Empty once ready.
    /// </summary>
    public IReadOnlyList<string> MissingFields { get; init; } = Array.Empty<string>();

    /// <summary>
    /// The game carries the minimum content to render. Kept for contract compatibility,
    /// superseded by <see cref="Readiness"/>.
    /// </summary>
    public bool Eligible { get; init; }
}
