using Zendavia.Shared.Contracts.FeatureFlags;
using Refit;

namespace Zendavia.ApiClients.V2;

// Represents the native-app API client for V2 flag endpoints.
public interface IFeatureFlagsClient
{
    /// <summary>
    /// The feature name is a path segment and is escaped by Refit.
    /// </summary>
    [Get("/feature-flags/{featureName}")]
    Task<ApiResponse<FeatureFlagResponse>> GetFeatureFlag(string featureName);

    /// <summary>
    /// This fetches a whole group of flags in one call.
    /// </summary>
    [Get("/feature-flags/groups/{groupName}")]
    Task<ApiResponse<FeatureFlagGroupResponse>> GetFeatureFlagGroup(string groupName);
}
