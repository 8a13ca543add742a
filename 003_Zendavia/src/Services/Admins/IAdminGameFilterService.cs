/*
 * Lists, saves and deletes admin game filters; saving returns the stored filter, and deleting
 * reports success as a bool.
 */
using Zendavia.Models.Admins;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminGameFilterService
{
    Task<List<AdminGameFilter>> GetAdminGameFiltersAsync();
    Task<AdminGameFilter> SaveAdminFilterAsync(AdminGameFilter entity);
    Task<bool> DeleteAdminFilterAsync(AdminGameFilter entity);
}
