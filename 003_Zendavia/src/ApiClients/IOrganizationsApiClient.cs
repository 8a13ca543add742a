/*
 * Fetches one organization, the favorited list and the inventory organizations, and reads or
 * creates organization app themes.
 */
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Organizations;
using Zendavia.Shared.Dtos.v1.Stores;
using Refit;

namespace Zendavia.ApiClients;

// Represents the native-app API client for organization endpoints.
public interface IOrganizationsApiClient
{
    [Get("/organizations/{organizationId}")]
    Task<ApiResponse<StoreOrganizationDto>> Get(long organizationId);

    [Get("/organizations/favorited")]
    Task<ApiResponse<List<StoreOrganizationDto>>> GetFavorited();

    /// <summary>
    /// useArray is required and is always sent as a query value.
    /// </summary>
    [Get("/organizations/inventory")]
    Task<ApiResponse<IEnumerable<StoreOrganizationDto>>> GetOrganizations([Query] bool useArray);
    
    [Get("/organizations/organization-app-themes")]
    Task<ApiResponse<List<OrganizationAppThemeDto>>> GetOrganizationAppThemes();
    
    /// <summary>
    /// The theme DTO is serialized as the request body.
    /// </summary>
    [Post("/organizations/organization-app-themes")]
    Task<IApiResponse> CreateOrganizationAppTheme([Body] OrganizationAppThemeDto dto);
}
