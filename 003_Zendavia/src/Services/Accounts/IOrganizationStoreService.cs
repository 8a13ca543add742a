/*
 * Returns one page of store game summaries for an organization, narrowed by a game filter view
 * model.
 */
using Zendavia.Models.Stores;
using Zendavia.ViewModels;
using Zendavia.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface IOrganizationStoreService
{
    Task<List<StoreGameSummary>> GetStoreGames(GameFilterViewModel entity, PaginationFilter paginationFilter, long organizationId);
}
