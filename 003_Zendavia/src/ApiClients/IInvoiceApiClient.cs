using Zendavia.Shared.Dtos.v1.Accounts;
using Refit;

namespace Zendavia.ApiClients;

public interface IInvoiceApiClient
{
    /// <summary>
    /// Redeems a gifted entitlement into the account's library; only the status comes back.
    /// </summary>
    [Post("/invoices/redeem")]
    Task<IApiResponse> Redeem([Body] RedeemGameEntitlementDto dto);
}
