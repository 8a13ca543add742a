/*
 * Reads all entitlements and creates them in a batch; the read yields Entitlement models while
 * creation returns EntitlementDto.
 */
using LormeDor.Domain.Models;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Accounts;
using Refit;

namespace Zendavia.ApiClients;

public interface IEntitlementsApiClient
{
    [Get("/entitlements")]
    Task<ApiResponse<List<Entitlement>>> GetAll();
    
    [Post("/entitlements")]
    Task<ApiResponse<List<EntitlementDto>>> CreateEntitlements([Body] List<CreateEntitlementDto> dtos);
}
