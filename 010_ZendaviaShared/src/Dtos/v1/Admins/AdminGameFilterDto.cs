/*
 * Holds filter settings for an admin game listing: an optional name, a filter type string that
 * must be set, three enum selectors, three flags and an array of genre ids.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminGameFilterDto : DtoBase
{
    public string? Name { get; set; }
    public required string FilterType { get; set; }
    public GamePlatformType SourceFilter { get; set; }
    public StoreTypeFilter FeaturedFilter { get; set; }
    public PlatformType platformFilter { get; set; }
    public bool Hidden { get; set; }
    public bool Favorite { get; set; }
    public bool Installed { get; set; }
    /// <summary>
    /// Defaults to an empty array, so a filter with no genres carries zero ids rather than null.
    /// </summary>
    public long[] Genres { get; set; } = Array.Empty<long>();
}
