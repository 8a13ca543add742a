/*
 * Declares the admin HTTP client as a Refit interface. Refit supplies the implementation and
 * builds each request from the method's verb attribute and route template. Braced route names are
 * filled from parameters with the same name. Unattributed scalars that are not in a route go as
 * query values, and [Body] parameters go as JSON. Results come wrapped in ApiResponse<T>, or in
 * IApiResponse where no body is read, so a non-success status shows up on the response object
 * instead of being thrown. No state is shared between calls. The base address comes from the
 * HttpClient the interface is registered with.
 */
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.GamingEvents;
using Zendavia.Shared.Dtos.v1.Admins.KollectionSets;
using Zendavia.Shared.Dtos.v1.Admins.ProductBuilds;
using Zendavia.Shared.Dtos.v1.Admins.ProductLinks;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Stores;
using Zendavia.Shared.Dtos.v1.Public;
using Refit;

using System.Collections.ObjectModel;


namespace Zendavia.ApiClients;

public interface IAdminApiClient
{
    /// <summary>
    /// Refit escapes query into ?query=... and leaves it out when it is null. The content is
    /// deserialized straight into an ObservableCollection.
    /// </summary>
    [Get("/admins/accounts")]
    Task<ApiResponse<ObservableCollection<FullAccount>>> GetAccounts([Query] string query);

    [Get("/admins/kollection-sets/{id}")]
    Task<ApiResponse<AdminKollectionSetResponse>> GetKollectionSet(long id);
    /// <summary>
    /// Returns a different shape from GetKollectionSet, KollectionSetDto, and the content is
    /// declared nullable even when the call succeeds.
    /// </summary>
    [Get("/admins/kollection-sets/{id}/preview")]
    Task<ApiResponse<KollectionSetDto?>> GetKollectionSetPreview(long id);
    /// <summary>
    /// A null isMobile is left out of the query string. GetKollectionSetsForPlatform, below, always
    /// sends it because its parameter is not nullable.
    /// </summary>
    [Get("/admins/kollection-sets/enabled")]
    Task<ApiResponse<List<AdminKollectionSetResponse>>> GetEnabledKollectionSets([Query] bool? isMobile = null);
    [Get("/admins/kollection-sets/by-platform")]
    Task<ApiResponse<List<AdminKollectionSetResponse>>> GetKollectionSetsForPlatform([Query] bool isMobile);
    /// <summary>
    /// [Query] on PaginationQuery flattens its public properties into separate query keys, next to
    /// isMobile, which is dropped when null.
    /// </summary>
    [Get("/admins/kollection-sets")]
    Task<ApiResponse<PaginationDto<AdminKollectionSetResponse>>> GetKollectionSetsPaginated(
        [Query] PaginationQuery paginationQuery,
        [Query] bool? isMobile = null);
    [Post("/admins/kollection-sets")]
    Task<ApiResponse<AdminKollectionSetResponse>> CreateKollectionSet(
        [Body] AdminKollectionSetRequest request);
    [Put("/admins/kollection-sets")]
    Task<ApiResponse<AdminKollectionSetResponse>> UpdateKollectionSets([Body] List<AdminKollectionSetRequest> requests);
    /// <summary>
    /// [Multipart] sends multipart/form-data. The stream becomes a part named File and type a part
    /// named Type, per AliasAs, while id still fills the route; for example id 7 posts to
    /// /admins/kollection-sets/7/banner.
    /// </summary>
    [Multipart]
    [Put("/admins/kollection-sets/{id}/banner")]
    Task<ApiResponse<FileUploadResponseDto>> UploadKollectionSetBanner(
        long id,
        [AliasAs("File")] StreamPart file,
        [AliasAs("Type")] string type);
    /// <summary>
    /// The return type is IApiResponse, so only status and error are available and no body is
    /// deserialized.
    /// </summary>
    [Delete("/admins/kollection-sets/{id}")]
    Task<IApiResponse> DeleteKollectionSet(long id);

    /// <summary>
    /// Both ids are path segments, filled in order by name; GetKollection(3, 12) requests
    /// /admins/kollection-sets/3/kollections/12.
    /// </summary>
    [Get("/admins/kollection-sets/{kollectionSetId}/kollections/{id}")]
    Task<ApiResponse<AdminKollectionResponse>> GetKollection(long kollectionSetId, long id);
    [Get("/admins/kollection-sets/{kollectionSetId}/kollections/enabled")]
    Task<ApiResponse<List<AdminKollectionResponse>>> GetEnabledKollections(long kollectionSetId);
    [Get("/admins/kollection-sets/{kollectionSetId}/kollections")]
    Task<ApiResponse<PaginationDto<AdminKollectionResponse>>> GetKollectionsPaginated(
        long kollectionSetId, [Query] PaginationQuery paginationQuery);
    
    [Post("/admins/kollection-sets/{kollectionSetId}/kollections")]
    Task<ApiResponse<AdminKollectionResponse>> CreateKollection(
       long kollectionSetId, [Body] AdminKollectionRequest request);
    /// <summary>
    /// The list is sent as the JSON body as-is; the parameter's name has no effect on the wire.
    /// </summary>
    [Put("/admins/kollection-sets/{kollectionSetId}/kollections")]
    Task<ApiResponse<AdminKollectionResponse>> UpdateKollections(
        long kollectionSetId,[Body] List<AdminKollectionRequest> response);
    [Delete("/admins/kollection-sets/{kollectionSetId}/kollections/{id}")]
    Task<IApiResponse> DeleteKollection(long kollectionSetId, long id);
    /// <summary>
    /// The literal reorder segment sits where other routes put {id}; the reorder requests travel as
    /// a JSON array.
    /// </summary>
    [Put("/admins/kollection-sets/{kollectionSetId}/kollections/reorder")]
    Task<IApiResponse> ReorderKollections(long kollectionSetId, [Body] List<ReorderRequest> reorderRequests);
    
    // Kollection game management (within a kollection)
    [Get("/admins/kollections/{kollectionId}/games")]
    Task<ApiResponse<List<AdminKollectionGameDto>>> GetKollectionGames(long kollectionId);
    [Post("/admins/kollections/{kollectionId}/games")]
    Task<ApiResponse<List<AdminKollectionGameDto>>> CreateKollectionGames(long kollectionId, [Body] List<CreateKollectionGameDto> games);

    // Solrelio skin management
    [Get("/admins/solrelio-skins")]
    Task<ApiResponse<List<SolrelioSkinDto>>> GetAll();
    /// <summary>
    /// These three methods carry no resource prefix in their names; only the route ties them to
    /// solrelio skins.
    /// </summary>
    [Get("/admins/solrelio-skins/{id}")]
    Task<ApiResponse<SolrelioSkinDto>> GetById(long id);
    [Put("/admins/solrelio-skins/{id}")]
    Task<ApiResponse<SolrelioSkinDto>> Update(long id, [Body] UpdateSolrelioSkinDto dto);

    // Product Builds
    [Get("/admins/product-builds/{productId}")]
    Task<ApiResponse<PaginationDto<AdminProductBuildDto>>> GetAllBuildsForProduct(long productId,[Query] PaginationQuery paginationQuery);
    [Post("/admins/product-builds")]
    Task<ApiResponse<AdminProductBuildDto>> CreateProductBuild([Body] AdminCreateProductBuildDto createDto);
    [Get("/admins/product-builds/{id}/upload")]
    Task<ApiResponse<AdminProductBuildUploadDto>> GetProductBuildUploadInfo(long id);
    /// <summary>
    /// There is no [Body] parameter, so this PUT goes out with an empty body and only status is
    /// read back.
    /// </summary>
    [Put("/admins/product-builds/{id}/validate")]
    Task<IApiResponse> ValidateProductBuild(long id);
    [Delete("/admins/product-builds/{productBuildId}")]
    Task<IApiResponse> DeleteProductBuild(long productBuildId);
    
    [Get("/admins/admin-game-filters")]
    Task<ApiResponse<List<AdminGameFilterDto>>> GetAdminGameFilters();

    [Post("/admins/admin-game-filters")]
    Task<ApiResponse<AdminGameFilterDto>> SaveAdminGameFilter([Body] AdminGameFilterDto filter);

    [Delete("/admins/admin-game-filters/{id}")]
    Task<IApiResponse> DeleteAdminGameFilter(long id);

    /// <summary>
    /// Refit escapes name into a single path segment, so spaces or slashes in it do not split the
    /// route; paging keys come from PaginationQuery.
    /// </summary>
    [Get("/admins/products/games/{name}")]
    Task<ApiResponse<PaginationDto<AdminGameDto>>> SearchGames(string name, [Query] PaginationQuery paginationQuery);
    
    /// <summary>
    /// This route sits outside the /admins prefix but still resolves against this client's base
    /// address, and it returns an array rather than a list.
    /// </summary>
    [Get("/games/store")]
    Task<ApiResponse<StoreGameSummaryDto[]>> GetStoreGames();

    /// <summary>
    /// Both headers default to 1, so a call that omits them still sends X-Country-Id: 1 and
    /// X-Language-Id: 1. The array is the JSON body.
    /// </summary>
    [Post("/admins/featured-games")]
    Task<IApiResponse> SaveFeaturedGames([Body] CreateFeaturedGameDto[] featureGames, [Header("X-Country-Id")] long countryId = 1, [Header("X-Language-Id")] long languageId = 1);
    
    // Search games for featuring
    [Get("/admins/products/games/summary/{search}")]
    Task<ApiResponse<PaginationDto<AdminGameSummaryDto>>> SearchGamesSummary(
        string search,
        [Query] PaginationQuery paginationQuery,
        [Query] bool isMobile = false);
    
    [Get("/admins/products/games/zendavia/{productName}")]
    Task<ApiResponse<PaginationDto<AdminGameDto>>> GetProductsWithZendaviaExternalProducts(
        string productName, [Query] PaginationQuery paginationQuery);
    
    [Get("/admins/gaming-key-features")]
    Task<ApiResponse<PaginationDto<AdminGamingKeyFeatureDto>>> GetPaginatedGamingKeyFeatures(
        [Query] PaginationQuery paginationQuery);
    
    [Put("/admins/gaming-key-features/batch")]
    Task<IApiResponse> BatchUpdateGamingKeyFeatures([Body] List<AdminUpdateGamingKeyFeatureDto> updates);
    
    /// <summary>
    /// Refit leaves any null filter out of the query string; GetKaiQueries(paging, null, from,
    /// null) sends the paging keys and minDate only.
    /// </summary>
    [Get("/admins/kai-queries")]
    Task<ApiResponse<PaginationDto<AdminKaiQueryDto>>> GetKaiQueries([Query] PaginationQuery paginationQuery,
        [Query] string? type,
        [Query] DateTime? minDate,
        [Query] DateTime? maxDate);
    
    [Get("/admins/kai-queries/enabled")]
    Task<ApiResponse<List<AdminKaiQueryDto>>> GetEnabledKaiQueries([Query] string? type);
    
    /// <summary>
    /// Returns the AdminKaiQuery model rather than the AdminKaiQueryDto used by the list routes,
    /// and so does CreateKaiQuery.
    /// </summary>
    [Get("/admins/kai-queries/{id}")]
    Task<ApiResponse<AdminKaiQuery>> GetKaiQuery(long id);
    
    [Post("/admins/kai-queries")]
    Task<ApiResponse<AdminKaiQuery>> CreateKaiQuery([Body] CreatePremadeKaiQueryDto query);
    
    // Kai query image management
    [Multipart]
    [Post("/admins/kai-queries/{id}/image")]
    Task<ApiResponse<FileUploadResponseDto>> UploadKaiQueryImage(long id, [AliasAs("File")] StreamPart file, [AliasAs("Type")] string type);
    
    [Put("/admins/kai-queries/batch")]
    Task<IApiResponse> UpdateKaiQueries([Body] List<UpdatePremadeKaiQueryDto> queries);
    
    [Delete("/admins/kai-queries/{id}")]
    Task<IApiResponse> DeleteKaiQuery(long id);
    
    [Get("/admins/kollection-lists/enabled")]
    Task<ApiResponse<List<AdminKollectionListDto>>> GetEnabledKollectionLists([Query]bool? isMobile = null);
    /// <summary>
    /// Paged listing deserializes into AdminKollectionList models, while the enabled route yields
    /// AdminKollectionListDto.
    /// </summary>
    [Get("/admins/kollection-lists")]
    Task<ApiResponse<PaginationDto<AdminKollectionList>>> GetKollectionLists([Query] PaginationQuery paginationQuery, [Query]bool? isMobile = null);
    [Get("/admins/kollection-games/by-list/{id}")]
    Task<ApiResponse<List<KollectionGameDto>>> GetKollectionGamesByList(long id);
    
    /// <summary>
    /// isMobile is not nullable and defaults to false, so it is always in the query string
    /// alongside the JSON body.
    /// </summary>
    [Post("/admins/kollection-lists")]
    Task<ApiResponse<AdminKollectionList>> CreateKollectionList(
        [Body] CreateKollectionListDto list, [Query] bool isMobile = false);
        
    /// <summary>
    /// Games are keyed by list id under the kollection-games route rather than nested under
    /// kollection-lists; only status is returned.
    /// </summary>
    [Post("/admins/kollection-games/by-list/{id}")]
    Task<IApiResponse> CreateKollectionListGames(
        long id, [Body] List<CreateKollectionGameDto> games);
    
    /// <summary>
    /// Updates take KollectionListDto, not the CreateKollectionListDto used for creation.
    /// </summary>
    [Put("/admins/kollection-lists/batch")]
    Task<IApiResponse> UpdateKollectionLists(
        [Body]List<KollectionListDto> lists);
    
    [Delete("/admins/kollection-lists/{id}")]
    Task<IApiResponse> DeleteKollectionList(long id);

    /// <summary>
    /// The content is a bare int deserialized from the response body.
    /// </summary>
    [Get("/admins/kollection-lists/trending-expected-count")]
    Task<ApiResponse<int>> GetTrendingKollectionExpectedGameCount();

    /// <summary>
    /// Both ids are route segments and no body is sent; AssignProductAsVersionOfOtherProduct(10,
    /// 25) puts to /admins/products/10/version/25, with parentId first.
    /// </summary>
    [Put("/admins/products/{parentId}/version/{versionId}")]
    Task<IApiResponse> AssignProductAsVersionOfOtherProduct(long parentId, long versionId);
    
    [Get("/admins/products/{productId}/product-links")]
    Task<ApiResponse<List<AdminProductLinkResponse>>> GetProductLinks(long productId);
    [Post("/admins/products/{productId}/product-links")]
    Task<ApiResponse<AdminProductLinkResponse>> CreateProductLink(long productId, [Body] AdminProductLinkRequest request);
    /// <summary>
    /// Unlike CreateProductLink, an update reads back only status and not the link.
    /// </summary>
    [Put("/admins/products/{productId}/product-links/{id}")]
    Task<IApiResponse> UpdateProductLink(long productId, long id, [Body] AdminProductLinkRequest request);
    [Delete("/admins/products/{productId}/product-links/{id}")]
    Task<IApiResponse> DeleteProductLink(long productId, long id);
    
    [Put("/admin/visibility_requests/{id}")]
    Task<IApiResponse> UpdateVisibilityRequest(long id, [Body] VisibilityRequest visibilityRequest);

    /// <summary>
    /// Takes no parameters and sends no body.
    /// </summary>
    [Post("/admins/reseeds")]
    Task<IApiResponse> ReseedDatabase();
    
    [Post("/admins/admin-store-filter")]
    Task<ApiResponse<AccountGameFilterDto>> SaveStoreFilter([Body] AccountGameFilterDto filter);

    [Delete("/admins/admin-store-filter/{id}")]
    Task<IApiResponse> DeleteStoreFilter(long id);
    
    /// <summary>
    /// Filtering uses POST so the filter object travels as the JSON body, and the route is outside
    /// /admins.
    /// </summary>
    [Post("/games/filter")]
    Task<ApiResponse<List<StoreGameSummaryDto>>> GetFilteredGames([Body] AccountGameFilterDto filters);
    
    
    [Get("/admins/suggested-games")]
    Task<ApiResponse<List<AdminSuggestedGameDto>>> GetSuggestedGames();
    
    [Post("/admins/suggested-games")]
    Task<ApiResponse<List<AdminSuggestedGameDto>>> CreateSuggestedGames([Body] List<CreateSuggestedGameDto> suggestedGames);
    
    [Get("/admins/featured-games/search")]
    Task<ApiResponse<StoreGameSummaryDto[]>> SearchFeaturedGames([Query] string query);
    
    [Get("/admins/featured-games")]
    Task<ApiResponse<PublicFeaturedDto[]>> GetFeaturedGames();
    
    [Get("/admins/solrelio-statistics")]
    Task<ApiResponse<SolrelioStatisticsDto>> GetSolrelioStatistics();
    
    [Get("/admins/prospective-external-products")]
    Task<ApiResponse<PaginationDto<AdminProspectiveExternalProductDto>>> GetProspectiveGames([Query] PaginationQuery paginationQuery);
    
    /// <summary>
    /// Here search is a required query value, whereas SearchGames puts its term in the path.
    /// </summary>
    [Get("/admins/prospective-external-products/search")]
    Task<ApiResponse<List<AdminProspectiveExternalProductDto>>> SearchProspectiveGames([Query] string search);

    [Get("/admins/prospective-external-provider-products")]
    Task<ApiResponse<PaginationDto<AdminProspectiveExternalProviderProductDto>>> GetProspectiveProviderGames([Query] PaginationQuery paginationQuery);

    [Get("/admins/prospective-external-provider-products/search")]
    Task<ApiResponse<List<AdminProspectiveExternalProviderProductDto>>> SearchProspectiveProviderGames([Query] string search);

    [Post("/admins/prospective-external-products/{id}/deny")]
    Task<IApiResponse> DenyProspectiveExternalProduct(long id);
    
    [Post("/admins/prospective-external-products/{id}/accept")]
    Task<IApiResponse> AcceptNewProspectiveExternalProduct(long id);
    
    /// <summary>
    /// Same as the plain accept route plus gameId as a further segment; (5, 40) posts to
    /// /admins/prospective-external-products/5/accept/40.
    /// </summary>
    [Post("/admins/prospective-external-products/{id}/accept/{gameId}")]
    Task<IApiResponse> AcceptExistingProspectiveExternalProduct(long id, long gameId);

    [Post("/admins/prospective-external-provider-products/{id}/deny")]
    Task<IApiResponse> DenyProspectiveExternalProviderProduct(long id);

    [Post("/admins/prospective-external-provider-products/{id}/accept")]
    Task<IApiResponse> AcceptNewProspectiveExternalProviderProduct(long id);

    [Post("/admins/prospective-external-provider-products/{id}/accept/{gameId}")]
    Task<IApiResponse> AcceptExistingProspectiveExternalProviderProduct(long id, long gameId);

    // Reframe moderation queue.
    [Get("/admins/reframe/renders")]
    Task<ApiResponse<PaginationDto<AdminReframeRenderDto>>> GetReframeRenders([Query] ReframeQueueQuery query);

    /// <summary>
    /// Approve, reject and pull share the request body and result type; only the last route segment
    /// differs.
    /// </summary>
    [Post("/admins/reframe/renders/{id}/approve")]
    Task<ApiResponse<ReframeDecisionResultDto>> ApproveReframeRender(long id, [Body] ReframeDecisionRequest request);

    [Post("/admins/reframe/renders/{id}/reject")]
    Task<ApiResponse<ReframeDecisionResultDto>> RejectReframeRender(long id, [Body] ReframeDecisionRequest request);

    [Post("/admins/reframe/renders/{id}/pull")]
    Task<ApiResponse<ReframeDecisionResultDto>> PullReframeRender(long id, [Body] ReframeDecisionRequest request);

    [Put("/admins/reframe/sources/{id}/hold")]
    Task<ApiResponse<ReframeHoldResultDto>> SetReframeHold(long id, [Body] ReframeHoldRequest request);

    /// <summary>
    /// Clearing is a DELETE on the same route that SetReframeHold PUTs to, sends no body, and
    /// returns the same result type.
    /// </summary>
    [Delete("/admins/reframe/sources/{id}/hold")]
    Task<ApiResponse<ReframeHoldResultDto>> ClearReframeHold(long id);
}
