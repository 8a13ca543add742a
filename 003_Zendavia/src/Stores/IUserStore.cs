/*
 * Contract for a store of user summaries that is refreshed in bulk, upserted one or many at a
 * time, and queried with a user query plus paging.
 */
using Zendavia.Models;
using Zendavia.Models.Users;
using Zendavia.Services.Accounts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Stores;

public interface IUserStore
{
    Task Refresh();
    Task CreateOrUpdate(List<UserSummary> users);
    Task CreateOrUpdate(UserSummary user);
    Task<List<UserSummary>> GetUsers(UserQuery userQuery, PaginationFilter paginationFilter);
}
