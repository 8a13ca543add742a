/*
 * Declares Refit write endpoints for account roles, game filters, product user tags and
 * subscriptions; Refit builds the HTTP calls from these attributes. The interface-level JSON
 * content type applies to every method, and each method adds a Bearer Authorization header whose
 * token Refit supplies from its client settings.
 */
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Organizations;
using Refit;

namespace Zendavia.ApiClients
{
    [Headers("Content-Type: application/json")]
    public partial interface IAccountsApiClient
    {
        /// <summary>
        /// The doubled braces leave a literal {integrationType} placeholder in the interpolated
        /// route, which Refit fills from the parameter of that name; [Query] flattens the request's
        /// properties into the query string.
        /// </summary>
        [Post($"{AccountsRoutes.AccountRoleIntegrations}/{{integrationType}}")]
        [Headers("Authorization: Bearer")]
        Task<ApiResponse<CreateAccountRoleIntegrationResponseDto>> CreateAccountRoleIntegration(string integrationType, [Query] AccountRoleRequestDto request);

        /// <summary>
        /// The stream goes as a multipart form part named "File", while the request's fields travel
        /// in the query.
        /// </summary>
        [Multipart]
        [Post("/account-roles/icon")]
        [Headers("Authorization: Bearer")]
        Task<ApiResponse<FileUploadResponseDto>> UploadAccountRoleIcon([Query] AccountRoleRequestDto request, [AliasAs("File")] StreamPart file);

        [Post("/account-game-filters")]
        [Headers("Authorization: Bearer")]
        Task<ApiResponse<AccountGameFilterDto>> SaveAccountGameFilter([Body(BodySerializationMethod.Serialized)] AccountGameFilterDto entity);

        [Post("/product-user-tags")]
        [Headers("Authorization: Bearer")]
        Task<IApiResponse> ExecuteProductUserTagAction([Body] ProductUserTagActionDto dto);

        [Put("/account-roles")]
        [Headers("Authorization: Bearer")]
        Task<ApiResponse<AccountRoleDto>> UpdateAccountRole([Body] UpdateAccountRoleDto dto, [Query] AccountRoleRequestDto request);

        /// <summary>
        /// Only the id in the path is sent; there is no body.
        /// </summary>
        [Put($"{AccountsRoutes.GameSubscriptionServices}/{{gameSubscriptionServiceId}}")]
        [Headers("Authorization: Bearer")]
        Task<IApiResponse> UpsertSubscription(long gameSubscriptionServiceId);
    }
}
