/*
 * Declares the account-related HTTP endpoints that Refit implements as a typed client. Each
 * method's attribute fixes an HTTP verb and a relative path resolved against Client. Route
 * placeholders are filled from the parameters, and object parameters are flattened into
 * query-string pairs. Results come back as Refit response wrappers instead of bare bodies.
 */
namespace Zendavia.ApiClients;

public partial interface IAccountsApiClient
{
    /// <summary>
    /// Every request is built relative to this client's address and sent through it.
    /// </summary>
    System.Net.Http.HttpClient Client { get; }
    /// <summary>
    /// ProductId fills the path, so 42 gives /accounts/product-builds/42. The other non-null
    /// properties of source become query pairs, and its bool properties are always sent.
    /// </summary>
    [global::Refit.Get("/accounts/product-builds/{source.ProductId}")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AccountProductBuildDto>> GetProductBuild([global::Refit.AliasAs("source")] [global::Refit.Query] global::Zendavia.Models.Accounts.Inventories.InventoryGameSource source);

    [global::Refit.Get("/accounts")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.Accounts.AccountDto>> GetAccount();

    [global::Refit.Get("/accounts/kai/zendavia-plus")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.KaiQueryDto>>> GetZendaviaPlusQueries();

    [global::Refit.Get("/accounts/kollections/zendavia-plus")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Dtos.v1.FeaturedKollectionDto>> GetZendaviaPlusKollection();

    /// <summary>
    /// Although request carries no Query attribute, it is still flattened into the query string.
    /// Role is always sent, while OrganizationId is sent only when it is non-null.
    /// </summary>
    [global::Refit.Get("/accounts/account-role-integrations")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<System.Collections.Generic.List<global::Zendavia.Models.AccountRoleIntegration>>> GetAccountRoleIntegrations(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request);

    /// <summary>
    /// integrationType is placed in the path, and request becomes the query string in the same way
    /// as the plural lookup.
    /// </summary>
    [global::Refit.Get("/accounts/account-role-integrations/{integrationType}")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Models.AccountRoleIntegration>> GetAccountRoleIntegration(string integrationType, [global::Refit.Query] global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request);

    [global::Refit.Get("/accounts/account-roles")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<System.Collections.Generic.List<global::Zendavia.Models.AccountRole>>> GetAccountRoles(global::Zendavia.Shared.Dtos.v1.Accounts.AccountRoleRequestDto request);

    /// <summary>
    /// filterType is sent as the filterType query key and is left out when null.
    /// </summary>
    [global::Refit.Get("/account-game-filters")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto>>> GetAccountGameFilters(string filterType);

    [global::Refit.Get("/game-subscription-services")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.GameSubscriptionServiceInfoDto>>> GetSubscriptionServiceInfo();

    [global::Refit.Get("/game-subscription-services/active-subscriptions")]
    System.Threading.Tasks.Task<global::Refit.ApiResponse<System.Collections.Generic.List<global::Zendavia.Shared.Dtos.v1.SuperDevelopers.AccountGameSubscriptionServiceDto>>> GetActiveSubscriptions();

    /// <summary>
    /// Sends an empty POST, and the response body is not read into a typed result.
    /// </summary>
    [global::Refit.Post("/accounts/password")]
    System.Threading.Tasks.Task<global::Refit.IApiResponse> UpdatePassword();

    /// <summary>
    /// languageId 7 becomes /accounts/language/7.
    /// </summary>
    [global::Refit.Post("/accounts/language/{languageId}")]
    System.Threading.Tasks.Task<global::Refit.IApiResponse> UpdateLanguage(long languageId);
}
