/*
 * Contract for three game searches: a paged search of the app's own catalog, a search of IGDB, and
 * a quick search that callers can cancel through the token.
 */
using Zendavia.Models;
using Zendavia.Models.Search.Gamers;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zendavia.Services.Users;

public interface ISearchService
{
    Task<List<PublicGame>> SearchZendaviaGames(string search, PaginationFilter paginationFilter);
    Task<List<IgdbSearchGame>> SearchIgdbGames(string search);
    Task<List<QuickSearch>> QuickSearch(string search, CancellationToken cancellationToken);
}
