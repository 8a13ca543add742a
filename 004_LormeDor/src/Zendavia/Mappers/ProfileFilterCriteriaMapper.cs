/*
 * Converts saved game-filter criteria to and from the v1 account filter DTO. The numeric source
 * and featured filters are cast between nullable ints and enums.
 */
using Zendavia.Shared.Contracts.Profiles;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;

namespace Zendavia.Mappers;

public static class ProfileFilterCriteriaMapper
{
    /// <summary>
    /// PlatformFilter is always null here because the account DTO has no matching field, so a
    /// round trip through this mapper drops it.
    /// </summary>
    public static ProfileFilterCriteria ToCriteria(AccountGameFilterDto dto)
        => new(
            FilterType: dto.FilterType,
            SourceFilter: (int?)dto.SourceFilter,
            FeaturedFilter: (int?)dto.FeaturedFilter,
            PlatformFilter: null,
            Genres: dto.Genres,
            Hidden: dto.Hidden,
            Favorite: dto.Favorite,
            Installed: dto.Installed,
            Streamable: dto.Streamable,
            ModSupport: dto.HasMods);

    /// <summary>
    /// Unpacks the response's id, name and criteria so both overloads share one conversion.
    /// </summary>
    public static AccountGameFilterDto ToV1Dto(SavedFilterResponse response)
        => ToV1Dto(response.Id, response.Name, response.Criteria);

    /// <summary>
    /// Nulls are filled in this direction: FilterType becomes "library", and a missing source or
    /// featured filter becomes enum value 0. Passing the result back through ToCriteria therefore
    /// gives 0 for those filters, not null.
    /// </summary>
    public static AccountGameFilterDto ToV1Dto(Guid? savedFilterId, string name, ProfileFilterCriteria criteria)
        => new()
        {
            SavedFilterId = savedFilterId,
            Name = name,
            FilterType = criteria.FilterType ?? "library",
            SourceFilter = (GamePlatformType)(criteria.SourceFilter ?? 0),
            FeaturedFilter = (StoreTypeFilter)(criteria.FeaturedFilter ?? 0),
            Genres = criteria.Genres,
            Hidden = criteria.Hidden,
            Favorite = criteria.Favorite,
            Installed = criteria.Installed,
            Streamable = criteria.Streamable,
            HasMods = criteria.ModSupport,
        };
}
