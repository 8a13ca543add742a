/*
 * Reads the store catalog and manages saved store filters. Game reads cover paged summaries
 * filtered by a view model, as well as details, AI details, recommendations, mods and
 * discover-more games by id, plus featured and bookmarked games. Filter calls list the account and
 * suggested filters, save a filter view model and return it as a DTO, or delete it.
 */
using Zendavia.Models;
using Zendavia.Models.GeForceNOW;
using Zendavia.Models.Stores;
using Zendavia.Models.Users;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using Zendavia.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface IStoreService
{
    Task<List<StoreGameSummary>> GetStoreGamesAsync(GameFilterViewModel entity, PaginationFilter paginationFilter);

    Task<GameDetails> GetGameDetails(long id);

    /// <summary>
    /// gameAmount defaults to 24.
    /// </summary>
    Task<List<PublicGame>> GetDiscoverMoreGames(long id, int gameAmount = 24);

    Task<AiGameDetails> GetAiGameDetails(long id);

    Task<List<DetailedRecommendedGame>> GetDetailedRecommendations(long id);

    Task<GameDetailsMods> GetDetailedMods(long id);

    Task<GameModSummary> GetModDetails(long gameId, long modId);

    Task<List<FeatureGame>> GetStoreFeaturedGamesAsync();

    /// <summary>
    /// pageSize defaults to 100.
    /// </summary>
    Task<List<PublicGame>> GetBookmarkedGames(int pageSize = 100);

    Task<List<AccountGameFilterDto>> GetAccountGameFiltersAsync();

    Task<List<AccountGameFilterDto>> GetSuggestedStoreFilter();

    Task<AccountGameFilterDto> SaveStoreFilterAsync(GameFilterViewModel entity);

    Task<bool> DeleteStoreFilterAsync(GameFilterViewModel entity);
}
