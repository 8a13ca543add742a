/*
 * Reads gaming key features one page at a time and writes a list of changes in one batch call.
 */
using Zendavia.Models;
using Zendavia.Models.Admins;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminGamingKeyFeatureService
{
    Task<List<AdminGamingKeyFeature>> GetPaginated(PaginationFilter paginationFilter);

    Task<bool> BatchUpdate(List<AdminGamingKeyFeature> updates);
}
