/*
 * Reads store organizations by id, favorited or all, and selects one; Select also takes an
 * identifier and an optional url that defaults to null.
 */
using Zendavia.Models.Stores;
using Zendavia.Shared.Dtos.v1.Organizations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface IOrganizationService
{
    Task<StoreOrganization> Get(long organizationId);
    Task<List<StoreOrganization>> GetFavorited();
    Task<List<StoreOrganization>> GetOrganizations();
    Task Select(StoreOrganization storeOrganization, long identifier, string url = null);
}
