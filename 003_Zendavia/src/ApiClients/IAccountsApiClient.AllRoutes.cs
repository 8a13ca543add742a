/*
 * Declares the Refit contract for account-related HTTP calls. Each method maps to one verb and
 * relative path, and Refit generates the implementation, building the request from the method's
 * arguments. Every method returns ApiResponse or IApiResponse, so an error status code is reported
 * in the returned response rather than thrown as an exception. Callers check the status code, and
 * the content where there is one.
 */
using Zendavia.Models;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.SuperDevelopers;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.ApiClients
{
    public interface IAccountsApiClient
    {
        /// <summary>
        /// The {source.ProductId} placeholder is filled from the ProductId property of the source
        /// argument, so only that property of the object reaches the request.
        /// </summary>
        [Get("/accounts/product-builds/{source.ProductId}")]
        Task<ApiResponse<AccountProductBuildDto>> GetProductBuild(InventoryGameSource source);

        [Get("/accounts")]
        Task<ApiResponse<AccountDto>> GetAccount();

        [Post("/accounts/password")]
        Task<IApiResponse> UpdatePassword();

        [Post("/accounts/language/{languageId}")]
        Task<IApiResponse> UpdateLanguage(long languageId);

        [Get("/accounts/kai/zendavia-plus")]
        Task<ApiResponse<List<KaiQueryDto>>> GetZendaviaPlusQueries();

        [Get("/accounts/kollections/zendavia-plus")]
        Task<ApiResponse<FeaturedKollectionDto>> GetZendaviaPlusKollection();

        /// <summary>
        /// [Query] flattens the public properties of the request object into query-string
        /// parameters. The role endpoints below send the same object the same way.
        /// </summary>
        [Get("/accounts/account-role-integrations")]
        Task<ApiResponse<List<AccountRoleIntegration>>> GetAccountRoleIntegrations([Query] AccountRoleRequestDto request);

        /// <summary>
        /// integrationType fills the path segment, and the request object still supplies the query
        /// parameters.
        /// </summary>
        [Get("/accounts/account-role-integrations/{integrationType}")]
        Task<ApiResponse<AccountRoleIntegration>> GetAccountRoleIntegration(string integrationType, [Query] AccountRoleRequestDto request);

        [Post("/accounts/account-role-integrations/{integrationType}")]
        Task<ApiResponse<CreateAccountRoleIntegrationResponseDto>> CreateAccountRoleIntegration(string integrationType, [Query] AccountRoleRequestDto request);

        [Delete("/accounts/account-role-integrations/{integrationType}")]
        Task<IApiResponse> DeleteAccountRoleIntegration(string integrationType, [Query] AccountRoleRequestDto request);

        [Get("/accounts/account-roles")]
        Task<ApiResponse<List<AccountRole>>> GetAccountRoles([Query] AccountRoleRequestDto request);

        /// <summary>
        /// The DTO is sent in the request body, and the role request object is sent as query
        /// parameters.
        /// </summary>
        [Put("/account-roles")]
        Task<ApiResponse<AccountRoleDto>> UpdateAccountRole([Body] UpdateAccountRoleDto dto, [Query] AccountRoleRequestDto request);

        /// <summary>
        /// Sent as multipart form data: the stream goes in a part named File, and the role request
        /// is still sent as query parameters.
        /// </summary>
        [Multipart]
        [Post("/account-roles/icon")]
        Task<ApiResponse<FileUploadResponseDto>> UploadAccountRoleIcon([Query] AccountRoleRequestDto request, [AliasAs("File")] StreamPart file);

        [Delete("/account-roles/icon")]
        Task<IApiResponse> DeleteAccountRoleIcon([Query] AccountRoleRequestDto request);

        /// <summary>
        /// The string is sent as a query parameter named filterType.
        /// </summary>
        [Get("/account-game-filters")]
        Task<ApiResponse<List<AccountGameFilterDto>>> GetAccountGameFilters([Query] string filterType);

        [Post("/account-game-filters")]
        Task<ApiResponse<AccountGameFilterDto>> SaveAccountGameFilter([Body(BodySerializationMethod.Serialized)] AccountGameFilterDto entity);

        [Delete("/account-game-filters/{id}")]
        Task<IApiResponse> DeleteAccountGameFilter(long id);

        [Post("/product-user-tags")]
        Task<IApiResponse> ExecuteProductUserTagAction([Body] ProductUserTagActionDto dto);

        [Get("/game-subscription-services")]
        Task<ApiResponse<List<GameSubscriptionServiceInfoDto>>> GetSubscriptionServiceInfo();

        [Get("/game-subscription-services/active-subscriptions")]
        Task<ApiResponse<List<AccountGameSubscriptionServiceDto>>> GetActiveSubscriptions();

        /// <summary>
        /// The id fills the path segment. PUT and DELETE share this route, and only the HTTP verb
        /// tells them apart.
        /// </summary>
        [Put("/game-subscription-services/{gameSubscriptionServiceId}")]
        Task<IApiResponse> UpsertSubscription(long gameSubscriptionServiceId);

        [Delete("/game-subscription-services/{gameSubscriptionServiceId}")]
        Task<IApiResponse> DeactivateSubscription(long gameSubscriptionServiceId);
    }
}
