/*
 * Resolves feature flags through the V2 flags client, one at a time or by group. A failed or empty
 * response is logged as an error and replaced by a default value instead of an exception.
 */
#nullable enable

using Zendavia.ApiClients.V2;
using Zendavia.Services.Abstractions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services;

public sealed class FeatureFlagService : ZendaviaServiceBase, IFeatureFlagService
{
    private readonly IFeatureFlagsClient _featureFlagsClient;

    public FeatureFlagService(
        ILogger<FeatureFlagService> logger,
        IFeatureFlagsClient featureFlagsClient)
        : base(logger)
    {
        _featureFlagsClient = featureFlagsClient;
    }

    public async Task<bool> GetFlag(string flagName)
    {
        var response = await _featureFlagsClient.GetFeatureFlag(flagName);

        // A failed call and a missing body both log and report the flag as off, so callers cannot
        // tell an error from a disabled flag.
        if (!response.IsSuccessful || response.Content is null)
        {
            _logger.LogError(
                response.Error,
                "Failed to resolve feature flag '{FlagName}' ({StatusCode})",
                flagName,
                response.StatusCode);

            return false;
        }

        return response.Content.IsEnabled;
    }

    public async Task<IReadOnlyDictionary<string, bool>> GetGroup(string groupName)
    {
        var response = await _featureFlagsClient.GetFeatureFlagGroup(groupName);

        if (!response.IsSuccessful || response.Content?.Flags is null)
        {
            _logger.LogError(
                response.Error,
                "Failed to resolve feature flag group '{GroupName}' ({StatusCode})",
                groupName,
                response.StatusCode);

            // On failure the group comes back empty with a case-insensitive comparer. A successful
            // response is returned as received, with whatever comparer it carries.
            return new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        }

        return response.Content.Flags;
    }
}
