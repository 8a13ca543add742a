/*
 * Home data: sets a recently played game's visibility from a DTO and fetches paginated
 * recommendations.
 */
using Zendavia.Models;
using Zendavia.Models.Stores;
using Zendavia.Shared.Dtos.v1.Accounts;

namespace Zendavia.Services.Accounts;

public interface IHomeService
{
    Task<bool> ToggleRecentlyPlayedVisibility(long gameId, UpdateRecentlyPlayedDto dto);

    Task<List<RecommendedGame>> GetRecommended(PaginationFilter filter);
}
