/*
 * Holds a fixed catalogue of feature flags, each a KnownFeatureFlag carrying its name,
 * description, default state, requirement type and filter list. Flags that hang under a parent get
 * their filter from the private DependsOn helper. That helper wraps the two public constants into
 * a filter whose alias marks it as a prerequisite and whose single parameter names the parent
 * flag. The catalogue is built once, when the static All property is initialized with the type,
 * and is handed out through IReadOnlyList.
 */
namespace Zendavia.Shared.Domain.Constants.FeatureFlags;

using System.Collections.Generic;
using Zendavia.Shared.Domain.Enums;

/// <summary>
/// Static holder for the flag catalogue; it keeps no instance state, so every reader sees the same
/// list built during type initialization.
/// </summary>
public static class KnownFeatureFlags
{
    /// <summary>
    /// Alias put on every prerequisite filter that DependsOn builds. Code that picks out
    /// prerequisite filters by alias must use this same string. Editing it changes the alias on all
    /// six dependent flags at once: both ZendaviaPlus children and the four Auth.WebLogin children.
    /// </summary>
    public const string PrerequisiteFilterAlias = "Zendavia.Prerequisite";
    /// <summary>
    /// Key of the one parameter in a prerequisite filter, whose value is the parent flag's name;
    /// for example, DependsOn("Auth.WebLogin") yields the pair ("Feature", "Auth.WebLogin").
    /// </summary>
    public const string PrerequisiteFeatureParameterKey = "Feature";

    /// <summary>
    /// Each entry that lists a filter names its parent with DependsOn. A child marked
    /// DefaultEnabled true, such as ZendaviaPlus.Sales, still carries the prerequisite filter on
    /// its master switch, and both default off and on are kept as given. Requirement All is set on
    /// every entry. The string passed to DependsOn is not checked against this list, so renaming a
    /// parent means updating each child's DependsOn call by hand.
    /// </summary>
    public static IReadOnlyList<KnownFeatureFlag> All { get; } =
    [
        new(
            FeatureName: "ZendaviaPlus",
            Description: "Master switch for Zendavia Plus.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "ZendaviaPlus.Sales",
            Description: "Allows new Zendavia Plus subscriptions to be purchased.",
            DefaultEnabled: true,
            Requirement: FeatureRequirementType.All,
            Filters: [DependsOn("ZendaviaPlus")]),
        new(
            FeatureName: "ZendaviaPlus.Entitlement",
            Description: "Grants the Zendavia Plus entitlement on sessions.",
            DefaultEnabled: true,
            Requirement: FeatureRequirementType.All,
            Filters: [DependsOn("ZendaviaPlus")]),
        new(
            FeatureName: "LormeDor.RiotLauncher",
            Description: "Desktop access to Riot launcher integration.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "LormeDor.BsgLauncher",
            Description: "Desktop access to Battlestate Games launcher integration.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "LormeDor.GogLauncher",
            Description: "Desktop access to Gog launcher integration.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "LormeDor.UbisoftLauncher",
            Description: "Desktop access to Ubisoft launcher integration.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "Play.Feed",
            Description: "Anonymous Play read surface: trailer feed, playability, editions and stats.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "Play.KaiPicks",
            Description: "Session-authenticated Kai picks for the Play client: budgeted, idempotent, three picks per call.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "Auth.WebLogin",
            Description: "Browser login through the V2 authorization code flow.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "Auth.WebLogin.Gamers",
            Description: "Authorization code login from the gamers web app.",
            DefaultEnabled: true,
            Requirement: FeatureRequirementType.All,
            Filters: [DependsOn("Auth.WebLogin")]),
        new(
            FeatureName: "Auth.WebLogin.Mobile",
            Description: "Authorization code login from the iOS and Android apps.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: [DependsOn("Auth.WebLogin")]),
        new(
            FeatureName: "Auth.WebLogin.Desktop",
            Description: "Authorization code login from the Windows desktop app.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: [DependsOn("Auth.WebLogin")]),
        new(
            FeatureName: "Auth.WebLogin.Electron",
            Description: "Authorization code login from the macOS Electron app.",
            DefaultEnabled: false,
            Requirement: FeatureRequirementType.All,
            Filters: [DependsOn("Auth.WebLogin")]),
        new(
            FeatureName: "Play.Cloud.GeForceNow.Contained",
            Description: "GeForce NOW cloud routes play in the embedded player instead of the system browser.",
            DefaultEnabled: true,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "Play.Cloud.XboxCloud.Contained",
            Description: "Xbox Cloud Gaming routes play in the embedded player instead of the system browser.",
            DefaultEnabled: true,
            Requirement: FeatureRequirementType.All,
            Filters: []),
        new(
            FeatureName: "Play.Cloud.GeForceNow.Contained.Ipad",
            Description: "GeForce NOW cloud routes play in the embedded player on iPad instead of the system browser.",
            DefaultEnabled: true,
            Requirement: FeatureRequirementType.All,
            Filters: []),
    ];

    /// <summary>
    /// Builds the filter that marks a flag as needing featureName. It is called while the static
    /// All list is still being initialized. This works because both values it reads are
    /// compile-time constants, not static fields that might not yet be set.
    /// </summary>
    private static KnownFeatureFilter DependsOn(string featureName)
    {
        // Each call creates its own filter holding exactly one parameter, so children of the same
        // parent get separate filter objects with equal contents.
        return new(
            Alias: PrerequisiteFilterAlias,
            Parameters: [new KeyValuePair<string, string>(PrerequisiteFeatureParameterKey, featureName)]);
    }
}
