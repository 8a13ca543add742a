/*
 * Parses one account's localconfig.vdf stream into a SteamLocalConfig: the key-value tree is
 * loaded once, then per-app usage comes from the apps section and play-next ids from a JSON string
 * stored under WebStorage. Missing sections or unparsable JSON give empty collections.
 */
using System.Text.Json;

namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>
/// Reads per-app usage and the play-next list out of <c>localconfig.vdf</c>. Each
/// account writes its own copy.
/// </summary>
public static class SteamLocalConfigReader
{
    public static SteamLocalConfig Read( Stream stream )
    {
        var root = SteamKeyValues.Load( stream ).Root;

        return new SteamLocalConfig( ReadApps( root ), ReadPlayNext( root ) );
    }

    private static Dictionary<uint, SteamLocalAppUsage> ReadApps( ValveKeyValue.KVObject root )
    {
        var apps = new Dictionary<uint, SteamLocalAppUsage>();

        if (SteamKeyValues.Descend( root, "Software", "Valve", "Steam", "apps" ) is not { IsCollection: true } collection)
            return apps;

        foreach (var (key, entry) in collection.Children)
        {
            // Keys that don't parse as app ids are skipped; TryAdd keeps the first entry if a key
            // repeats.
            if (SteamAppId.TryParse( key, out var appId ))
                apps.TryAdd( appId, new SteamLocalAppUsage( SteamKeyValues.UnixTime( entry, "LastPlayed" ), SteamKeyValues.Int64( entry, "Playtime" ) ) );
        }

        return apps;
    }

    private static List<uint> ReadPlayNext( ValveKeyValue.KVObject root )
    {
        var webStorage = SteamKeyValues.Child( root, "WebStorage" );

        // A missing WebStorage node or empty stored string returns an empty list without parsing.
        if (webStorage is null || SteamKeyValues.Text( webStorage, "playnextstore_storage" ) is not { Length: > 0 } cachedValue)
            return [];

        try
        {
            using var document = JsonDocument.Parse( cachedValue );

            // Each value-kind check turns a differently shaped document into an empty list; ids
            // like -1 or 3.5 fail TryGetUInt32 and are dropped.
            return document.RootElement.ValueKind == JsonValueKind.Object
                && document.RootElement.TryGetProperty( "cachedPlayNext", out var cached )
                && cached.ValueKind == JsonValueKind.Object
                && cached.TryGetProperty( "appids", out var list )
                && list.ValueKind == JsonValueKind.Array
                    ? [ .. list.EnumerateArray().Where( id => id.ValueKind == JsonValueKind.Number && id.TryGetUInt32( out _ ) ).Select( id => id.GetUInt32() ) ]
                    : [];
        }
        catch (JsonException)
        {
            // Malformed JSON counts as no list, so Read still returns the app usage.
            return [];
        }
    }
}
