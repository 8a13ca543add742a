/*
 * Admin game queries cover name search, summary search with a mobile flag, and products with
 * Zendavia external products. The service also reads store games and saves featured games.
 */
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1.Admins;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Models.Kollections;
using Zendavia.Models.Stores;

namespace Zendavia.Services.Admins;

public interface IAdminGameService
{
    Task<List<AdminGame>> Search(string name, PaginationFilter filter);
    Task<List<AdminGameSummary>> SearchSummary(string search, PaginationFilter paginationFilter, bool isMobile = false);
    /// <summary>
    /// Returns the page of games together with the pagination filter as a tuple.
    /// </summary>
    Task<(List<AdminGame>, PaginationFilter)> GetProductsWithZendaviaExternalProducts(string name,
        PaginationFilter paginationFilter);

    Task<List<StoreGameSummary>> GetStoreGamesAsync();
    Task<bool> SaveFeaturedGamesAsync(CreateFeaturedGameDto[] featureGames);
}
