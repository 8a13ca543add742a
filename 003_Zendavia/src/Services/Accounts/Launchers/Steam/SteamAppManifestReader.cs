/*
 * Turns an app manifest stream into a SteamAppManifest record. Read loads the key-value tree and
 * requires an app ID it can parse. It then fills every other field, using a fallback for any key
 * that is absent. ReadStagedDepots builds the map of staged depots from the nested StagedDepots
 * block.
 */
using Zendavia.Models.Steam;
using System.Globalization;
using System.IO;

using ValveKeyValue;

namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>Reads an <c>appmanifest_{appid}.acf</c>.</summary>
public static class SteamAppManifestReader
{
    public static SteamAppManifest? Read(Stream stream)
    {
        var state = SteamKeyValues.Load(stream).Root;

        // When SteamAppId.TryParse rejects the appid text, Read returns null instead of a manifest
        // with no identity.
        if (!SteamAppId.TryParse(SteamKeyValues.Text(state, "appid"), out var appId))
            return null;

        // A missing numeric key becomes zero and a missing name becomes an empty string, so a
        // sparse manifest still yields a record.
        return new SteamAppManifest
        (
            appId,
            SteamKeyValues.Text(state, "name") ?? string.Empty,
            (SteamAppStateFlags)(SteamKeyValues.Int64(state, "StateFlags") ?? 0L),
            (int)(SteamKeyValues.Int64(state, "UpdateResult") ?? 0L),
            SteamKeyValues.Int64(state, "SizeOnDisk") ?? 0L,
            SteamKeyValues.Int64(state, "BytesToDownload") ?? 0L,
            SteamKeyValues.Int64(state, "BytesDownloaded") ?? 0L,
            SteamKeyValues.UnixTime(state, "LastUpdated"),
            SteamKeyValues.UnixTime(state, "LastPlayed"),
            ReadStagedDepots(state)
        );
    }

    private static Dictionary<uint, ulong> ReadStagedDepots(KVObject? state)
    {
        var map = new Dictionary<uint, ulong>();
        var depots = SteamKeyValues.Child(state, "StagedDepots");

        // If the section is absent, or StagedDepots holds a plain value instead of a block, the
        // result is an empty map and not an error.
        if (depots is null || !depots.IsCollection)
            return map;

        foreach (var (key, depot) in depots.Children)
        {
            if (!SteamAppId.TryParse(key, out var depotId))
                continue;

            // NumberStyles.None rejects signs, whitespace and separators, so a manifest value such
            // as "-5" or " 12" causes that depot to be skipped.
            if (!ulong.TryParse(SteamKeyValues.Text(depot, "manifest"), NumberStyles.None,
                    CultureInfo.InvariantCulture, out var manifestId))
                continue;

            // If a depot ID appears twice, TryAdd keeps the first manifest ID seen.
            map.TryAdd(depotId, manifestId);
        }

        return map;
    }
}
