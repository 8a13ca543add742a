/*
 * Looks up an entitlement by product source id, item type and external id, and creates
 * entitlements in bulk.
 */
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using LormeDor.Domain.Models;

namespace Zendavia.Services.Accounts;

public interface IEntitlementService
{
    Task<Entitlement> Get(long productSourceId, string itemType, string externalId);

    Task<List<EntitlementDto>> CreateEntitlementsAsync(List<CreateEntitlementDto> dtos);

    /// <summary>
    /// Creates a single entitlement from an external id, item type, source name and name, and
    /// returns its DTO.
    /// </summary>
    Task<EntitlementDto> CreateEntitlementAndRefreshLibraryStoreAsync(string externalId, string itemType, string internalSourceName, string name);
}
