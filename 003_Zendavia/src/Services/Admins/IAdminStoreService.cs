/*
 * Saves a store filter view model and returns an account filter DTO. It also deletes a filter and
 * fetches the store games a filter matches.
 */
using Zendavia.Models.Stores;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminStoreService
{
    Task<AccountGameFilterDto> SaveStoreFilterAsync(GameFilterViewModel filters);
    Task<bool> DeleteStoreFilterAsync(GameFilterViewModel filter);
    Task<List<StoreGameSummary>> GetFilteredGamesAsync(GameFilterViewModel filters);
}
