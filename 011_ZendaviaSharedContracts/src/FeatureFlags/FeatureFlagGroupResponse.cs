namespace Zendavia.Shared.Contracts.FeatureFlags;

/// <summary>
/// Mobile-facing batch response containing effective flag values.
/// </summary>
public sealed record FeatureFlagGroupResponse(IReadOnlyDictionary<string, bool> Flags);
