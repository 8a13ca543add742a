/*
 * Lists feature flag summaries and sets one flag by name with a PUT body.
 */
using Zendavia.Shared.Contracts.FeatureFlags;
using Refit;

namespace Zendavia.ApiClients.V2;

public interface IAdminFeatureFlagsClient
{
    [Get("/admin/feature-flags")]
    Task<ApiResponse<IReadOnlyList<FeatureFlagSummary>>> GetFeatureFlags();

    [Put("/admin/feature-flags/{name}")]
    Task<IApiResponse> SetFeatureFlag(string name, [Body] SetFeatureFlagRequest request);
}
