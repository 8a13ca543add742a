namespace Zendavia.Shared.Contracts.FeatureFlags;

/// <summary>
/// Response containing the evaluated state of a feature flag.
/// </summary>
public sealed record FeatureFlagResponse(bool IsEnabled);
