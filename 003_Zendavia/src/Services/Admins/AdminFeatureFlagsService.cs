/*
 * Wraps the admin feature-flag client. Reading flags falls back to an empty list on any failed or
 * empty response, and setting a flag reports the outcome as a bool taken from the HTTP status.
 */
using Zendavia.ApiClients.V2;
using Zendavia.Shared.Contracts.FeatureFlags;

namespace Zendavia.Services.Admins;

public class AdminFeatureFlagsService : IAdminFeatureFlagsService
{
    private readonly IAdminFeatureFlagsClient _adminFeatureFlagsClient;

    public AdminFeatureFlagsService(IAdminFeatureFlagsClient adminFeatureFlagsClient)
    {
        _adminFeatureFlagsClient = adminFeatureFlagsClient;
    }

    public async Task<IReadOnlyList<FeatureFlagSummary>> GetFeatureFlagsAsync()
    {
        var response = await _adminFeatureFlagsClient.GetFeatureFlags();
        if (!response.IsSuccessful || response.Content is null)
        {
            return Array.Empty<FeatureFlagSummary>();
        }

        return response.Content;
    }

    public async Task<bool> SetFeatureFlagAsync(string name, bool isEnabled)
    {
        // Only the status code is checked; the response body is never read.
        var response = await _adminFeatureFlagsClient.SetFeatureFlag(name, new SetFeatureFlagRequest(isEnabled));
        return response.IsSuccessStatusCode;
    }
}
