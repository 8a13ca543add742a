/*
 * Pages store games by filter, lists featured games, and pages one organization's store games,
 * with the same filter and pagination objects flattened into the query.
 */
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.Shared.Dtos.v1.Stores;
using Refit;

namespace Zendavia.ApiClients;

public interface IStoreApiClient
{
    [Get("/store/games")]
    Task<ApiResponse<PaginationDto<StoreGameSummaryDto>>> GetStoreGamesAsync(
        [Query] GameQuery filter, [Query] PaginationQuery pagination);

    [Get("/store/games/featured")]
    Task<ApiResponse<List<PublicFeaturedDto>>> GetStoreFeaturedGamesAsync();
    
    /// <summary>
    /// Only the organization id goes in the path.
    /// </summary>
    [Get("/store/games/organizations/{organizationId}")]
    Task<ApiResponse<PaginationDto<StoreGameSummaryDto>>> GetOrganizationStoreGames(
        long organizationId,  [Query] GameQuery filter, [Query] PaginationQuery pagination);
}
