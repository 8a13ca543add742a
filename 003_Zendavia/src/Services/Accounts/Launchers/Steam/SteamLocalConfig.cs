namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>
/// A title's playtime and last launch as the local machine recorded them.
/// Steam keeps this per account.
/// </summary>
public sealed record SteamLocalAppUsage( DateTimeOffset? LastPlayed, long? PlaytimeMinutes );

/// <summary>
/// The parts of <c>localconfig.vdf</c> that <see cref="SteamLibraryScanner"/> reads:
/// per-app playtime (<c>Playtime</c>, minutes) and launch time (<c>LastPlayed</c>, epoch
/// seconds) under <c>Software/Valve/Steam/apps</c>, plus the app ids listed under
/// <c>cachedPlayNext/appids</c> in the JSON stored at <c>WebStorage/playnextstore_storage</c>.
/// </summary>
public sealed record SteamLocalConfig( IReadOnlyDictionary<uint, SteamLocalAppUsage> Apps, IReadOnlyList<uint> PlayNextAppIds );
