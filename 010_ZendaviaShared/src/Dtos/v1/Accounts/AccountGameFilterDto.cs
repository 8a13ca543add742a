/*
 * Carries the criteria for filtering an account's games: an optional saved-filter id and name, a
 * required filter type, source and featured enums, boolean flags and genre ids.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountGameFilterDto : DtoBase
{
    public Guid? SavedFilterId { get; set; }
    public string? Name { get; set; }
    public required string FilterType { get; set; }
    public GamePlatformType SourceFilter { get; set; }
    public StoreTypeFilter FeaturedFilter { get; set; }
    public bool Hidden { get; set; }
    public bool Favorite { get; set; }
    public bool Installed { get; set; }
    public bool Streamable { get; set; }
    public bool HasMods { get; set; }
    /// <summary>
    /// Genres starts as an empty array, so a filter with no genres carries no ids rather than null.
    /// </summary>
    public long[] Genres { get; set; } = [];
}
