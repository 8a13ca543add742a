/*
 * Request body that carries a single on/off value for a feature flag.
 */
namespace Zendavia.Shared.Contracts.FeatureFlags;

public sealed record SetFeatureFlagRequest(bool IsEnabled);
