// Stands in for the Zendavia backend's feature management: answers each flag from the project's
// own catalogue (KnownFeatureFlags), its default and its prerequisites.
using Zendavia.Shared.Domain.Constants.FeatureFlags;
using Zendavia.Shared.Domain.Enums;

namespace ZendaviaApi;

public static class FeatureFlags
{
    /// <summary>
    /// Whether a flag is on: its own value (an admin's override, else its catalogue default) and its
    /// prerequisite filters, all of them or any one as its Requirement says. Null for a name the
    /// catalogue doesn't know.
    /// </summary>
    public static bool? IsEnabled(Store store, string name)
    {
        var flag = KnownFeatureFlags.All.FirstOrDefault(f => f.FeatureName == name);
        if (flag is null)
            return null;

        var own = store.FeatureFlagOverrides.TryGetValue(name, out var set) ? set : flag.DefaultEnabled;
        if (!own)
            return false;
        if (flag.Filters.Count == 0)
            return true;

        var results = flag.Filters.Select(filter => Passes(store, filter));
        return flag.Requirement == FeatureRequirementType.All ? results.All(r => r) : results.Any(r => r);
    }

    private static bool Passes(Store store, KnownFeatureFilter filter)
    {
        if (filter.Alias != KnownFeatureFlags.PrerequisiteFilterAlias)
            return false;
        var parent = filter.Parameters.FirstOrDefault(p => p.Key == KnownFeatureFlags.PrerequisiteFeatureParameterKey).Value;
        return parent is not null && IsEnabled(store, parent) == true;
    }
}
