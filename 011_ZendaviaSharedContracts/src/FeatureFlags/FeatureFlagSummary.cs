/*
 * Carries one flag's name, optional description, enabled state and source text.
 */
namespace Zendavia.Shared.Contracts.FeatureFlags;

public sealed record FeatureFlagSummary(
    string Name,
    string? Description,
    bool IsEnabled,
    string Source);
