/*
 * Lists feature flag summaries and turns a named flag on or off, reporting success as a bool.
 */
using Zendavia.Shared.Contracts.FeatureFlags;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminFeatureFlagsService
{
    Task<IReadOnlyList<FeatureFlagSummary>> GetFeatureFlagsAsync();

    Task<bool> SetFeatureFlagAsync(string name, bool isEnabled);
}
