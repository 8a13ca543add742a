//-:cnd:noEmit
namespace Zendavia.Shared.Domain.Constants.FeatureFlags;

/// <summary>
/// Every Zendavia API feature flag name, as a typed member.
/// </summary>
public static class FeatureFlagNames
{

    #region constants

    /// <summary>ZendaviaPlus.</summary>
    public const string ZendaviaPlus = "ZendaviaPlus";

    /// <summary>ZendaviaPlus.Sales.</summary>
    public const string ZendaviaPlusSales = "ZendaviaPlus.Sales";

    /// <summary>ZendaviaPlus.Entitlement.</summary>
    public const string ZendaviaPlusEntitlement = "ZendaviaPlus.Entitlement";

    /// <summary>LormeDor.RiotLauncher.</summary>
    public const string LormeDorRiotLauncher = "LormeDor.RiotLauncher";

    /// <summary>LormeDor.BsgLauncher.</summary>
    public const string LormeDorBsgLauncher = "LormeDor.BsgLauncher";

    /// <summary>LormeDor.GogLauncher.</summary>
    public const string LormeDorGogLauncher = "LormeDor.GogLauncher";

    /// <summary>LormeDor.UbisoftLauncher.</summary>
    public const string LormeDorUbisoftLauncher = "LormeDor.UbisoftLauncher";

    /// <summary>Play.Feed.</summary>
    public const string PlayFeed = "Play.Feed";

    /// <summary>Play.KaiPicks.</summary>
    public const string PlayKaiPicks = "Play.KaiPicks";

    /// <summary>Auth.WebLogin.</summary>
    public const string AuthWebLogin = "Auth.WebLogin";

    /// <summary>Auth.WebLogin.Gamers.</summary>
    public const string AuthWebLoginGamers = "Auth.WebLogin.Gamers";

    /// <summary>Auth.WebLogin.Mobile.</summary>
    public const string AuthWebLoginMobile = "Auth.WebLogin.Mobile";

    /// <summary>Auth.WebLogin.Desktop.</summary>
    public const string AuthWebLoginDesktop = "Auth.WebLogin.Desktop";

    /// <summary>Auth.WebLogin.Electron.</summary>
    public const string AuthWebLoginElectron = "Auth.WebLogin.Electron";

    /// <summary>Play.Cloud.GeForceNow.Contained.</summary>
    public const string PlayCloudGeForceNowContained = "Play.Cloud.GeForceNow.Contained";

    /// <summary>Play.Cloud.GeForceNow.Contained.Ipad.</summary>
    public const string PlayCloudGeForceNowContainedOnIpad = "Play.Cloud.GeForceNow.Contained.Ipad";

    /// <summary>Play.Cloud.XboxCloud.Contained.</summary>
    public const string PlayCloudXboxCloudContained = "Play.Cloud.XboxCloud.Contained";

    #endregion
}
