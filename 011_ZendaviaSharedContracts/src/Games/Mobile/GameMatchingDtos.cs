/*
 * Shapes a mobile game search result set: the query and country echoed back with store listings,
 * each flagged for library membership.
 */
namespace Zendavia.Shared.Contracts.Games.Mobile;

public sealed record MobileGameSearchResponse (
    string Query,
    string Country,
    IReadOnlyList<MobileGameSearchResult> Items);

/// <summary>
/// Eligible sits outside the positional parameters, so constructing a result leaves it true unless
/// an object initializer sets it.
/// </summary>
public sealed record MobileGameSearchResult (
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
    int? RatingCount,
    string? IconUrl,
    IReadOnlyList<string> ScreenshotUrls,
    IReadOnlyList<string> Categories,
    string? AgeRating,
    decimal? Price,
    string? FormattedPrice,
    string? Currency,
    bool InLibrary,
    Guid? MobileGameId)
{
    /// <summary>
    /// Whether the result can be linked into a group.
    /// </summary>
    public bool Eligible { get; init; } = true;
}
