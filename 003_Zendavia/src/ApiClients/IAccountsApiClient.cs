/*
 * Declares Refit HTTP DELETE calls for account roles, game filters and game subscription services,
 * each returning a bare IApiResponse for status checks.
 */
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Organizations;
using Refit;

namespace Zendavia.ApiClients;

public partial interface IAccountsApiClient
{
    // Role to integration mappings

    [Delete("/accounts/account-role-integrations/{integrationType}")]
    Task<IApiResponse> DeleteAccountRoleIntegration(string integrationType,
        [Query] AccountRoleRequestDto request);

    /// <summary>
    /// The [Query] attribute sends the request DTO's properties as query-string parameters rather
    /// than as a body.
    /// </summary>
    [Delete("/account-roles/icon")]
    Task<IApiResponse> DeleteAccountRoleIcon([Query] AccountRoleRequestDto request);

    // Account game filters
    [Delete("/account-game-filters/{id}")]
    Task<IApiResponse> DeleteAccountGameFilter(long id);

    /// <summary>
    /// This sends an HTTP DELETE despite the method's name, with the id filling the route
    /// placeholder of the same name.
    /// </summary>
    [Delete("/game-subscription-services/{gameSubscriptionServiceId}")]
    Task<IApiResponse> DeactivateSubscription(long gameSubscriptionServiceId);
}
