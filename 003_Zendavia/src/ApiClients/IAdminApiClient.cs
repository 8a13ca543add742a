/*
 * Declares admin delete endpoints whose shared Bearer and JSON headers are set once on the
 * interface. Each returns IApiResponse, so callers read the status instead of catching an
 * exception for a failed delete.
 */
using Refit;

namespace Zendavia.ApiClients
{
    [Headers("Authorization: Bearer", "Content-Type: application/json")]
    public partial interface IAdminApiClient
    {
        [Delete($"{AdminKollectionsRoutes.KollectionSets}/{{id}}")]
        Task<IApiResponse> DeleteKollectionSet(long id);
        /// <summary>
        /// Both placeholders are bound by parameter name, so the two ids must keep matching names.
        /// </summary>
        [Delete("/admins/kollection-sets/{kollectionSetId}/kollections/{id}")]
        Task<IApiResponse> DeleteKollection(long kollectionSetId, long id);

        [Delete($"{AdminRoutes.ProductBuilds}/{{productBuildId}}")]
        Task<IApiResponse> DeleteProductBuild(long productBuildId);

        [Delete($"{AdminRoutes.AdminGameFilters}/{{id}}")]
        Task<IApiResponse> DeleteAdminGameFilter(long id);
    }
}
