/*
 * Manages kollection lists and their games for admins. It reads enabled and paged lists with an
 * optional mobile flag, and reads games by list id. It also creates lists, adds games to a list,
 * updates in bulk, deletes, and returns the expected trending game count.
 */
using Zendavia.Models.Admins;
using Zendavia.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;

namespace Zendavia.Services.Admins;

public interface IAdminKollectionListService
{
    Task<List<AdminKollectionList>> GetEnabledKollectionGames(bool? isMobile = null);
    Task<List<AdminKollectionList>> GetKollectionLists(PaginationFilter paginationFilter, bool? isMobile = null);
    Task<List<AdminKollectionGame>> GetKollectionGames(long id);

    Task<AdminKollectionList> CreateList(AdminKollectionList dto, bool isMobile = false);
    Task<bool> CreateGames(List<AdminKollectionGame> games, long id);
    Task<bool> UpdateKollectionLists(List<AdminKollectionList> lists);
    Task<bool> DeleteList(AdminKollectionList list);
    Task<int> GetTrendingKollectionExpectedGameCount();
}
