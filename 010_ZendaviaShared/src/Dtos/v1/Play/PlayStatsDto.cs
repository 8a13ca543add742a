/*
 * Init-only counts across products, stamped with the DateTimeOffset at which they were computed.
 */
namespace Zendavia.Shared.Dtos.v1.Play;

public sealed class PlayStatsDto
{
    public long ProductsWithTrailers { get; init; }
    public long GeForceNowAvailable { get; init; }
    public long GamePass { get; init; }
    public long FeedEligible { get; init; }
    public DateTimeOffset ComputedAt { get; init; }
}
