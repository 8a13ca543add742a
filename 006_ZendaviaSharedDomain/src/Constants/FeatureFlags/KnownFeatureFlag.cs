namespace Zendavia.Shared.Domain.Constants.FeatureFlags;

using Zendavia.Shared.Domain.Enums;

/// <summary>
/// One entry of the KnownFeatureFlags catalogue.
/// </summary>
public sealed record KnownFeatureFlag(
    string FeatureName,
    string Description,
    bool DefaultEnabled,
    FeatureRequirementType Requirement,
    IReadOnlyList<KnownFeatureFilter> Filters);

/// <summary>
/// A filter on a feature switch: its alias and its parameters.
/// </summary>
public sealed record KnownFeatureFilter(
    string Alias,
    IReadOnlyList<KeyValuePair<string, string>> Parameters);
