/*
 * Immutable filter settings that a saved filter stores, turned into JSON text by
 * SavedFilterCriteriaJson.
 */
using System.Text.Json;

namespace Zendavia.Shared.Contracts.Profiles;

public sealed record ProfileFilterCriteria(
    string FilterType,
    int? SourceFilter,
    int? FeaturedFilter,
    int? PlatformFilter,
    long[] Genres,
    bool Hidden,
    bool Favorite,
    bool Installed,
    bool Streamable,
    bool ModSupport)
{
    /// <summary>
    /// A null or absent genres value becomes an empty array, so deserialized criteria start with a
    /// usable list.
    /// </summary>
    public long[] Genres { get; init; } = Genres ?? [];
}
