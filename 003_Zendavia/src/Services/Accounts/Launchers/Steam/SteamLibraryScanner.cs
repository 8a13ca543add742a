using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.IO;
using Zendavia.Shared.Enums;
using ValveKeyValue;

namespace Zendavia.Services.Accounts.Launchers.Steam;

/// <summary>
/// Reads a Steam install in place: the app library comes from the <c>appmanifest_*.acf</c>
/// files of every library folder. An app without a manifest is listed as not installed.
/// <para/>
/// Apps whose stored type is not a game, the excluded ids and unnamed entries are filtered out.
/// Playtime and last played join in from each account's <c>localconfig.vdf</c>.
/// </summary>
public sealed class SteamLibraryScanner( ILogger logger )
{
    /// <summary>
    /// Apps that must never surface as library entries.
    /// </summary>
    private static readonly HashSet<uint> _excludedAppIds = [ 480 ];

    /// <summary>
    /// Portrait cover art as Steam caches it per app.
    /// </summary>
    private const string _coverFileName = "library_600x900.jpg";

    /// <summary>
    /// Depot manifests already read from the depot cache, keyed by depot and manifest id;
    /// manifests don't change, so each one is read from disk once.
    /// </summary>
    private readonly ConcurrentDictionary<(uint DepotId, ulong ManifestId), SteamDepotManifest> _depotManifests = new();

    /// <summary>
    /// Reads one Steam root: library listing, per-account playtime and the metadata store's
    /// titles and artwork.
    /// </summary>
    public IReadOnlyList<SteamLibraryEntry> Scan( string steamRoot )
    {
        // The library is read before the local configs so that app ids from manifests, playtime
        // records and the play-next list can be merged into one set below.
        var library = ReadManifests( LibraryPaths( steamRoot ) );
        var (local, shortcuts) = ReadLocalConfigs( steamRoot );

        var appIds = new HashSet<uint>( library.Keys );
        appIds.UnionWith( local.Keys );
        appIds.UnionWith( shortcuts );
        // Excluded ids are removed after the union, so they stay out even when they turn up only
        // in playtime or the play-next list.
        appIds.ExceptWith( _excludedAppIds );

        // Only the collected ids are passed to the app info reader, which keeps its result limited
        // to apps that can actually be listed.
        var info = ReadAppInfo( steamRoot, appIds );
        var entries = new List<SteamLibraryEntry>();

        foreach (var appId in appIds)
        {
            var stored = info.GetValueOrDefault( appId );
            var (manifest, library_) = library.GetValueOrDefault( appId );

            // An app missing from the metadata store is kept; only an app whose stored type is
            // known and isn't "game" is skipped.
            if (stored is not null && !string.Equals( stored.Type, "game", StringComparison.OrdinalIgnoreCase ))
                continue;

            // The manifest name is preferred; the stored name covers apps with no manifest, such
            // as owned but uninstalled ones.
            var name = ! string.IsNullOrEmpty( manifest?.Name ) ? manifest.Name : stored?.Name;

            if (string.IsNullOrEmpty( name ))
                continue;

            var usage = local.GetValueOrDefault( appId );
            // With no manifest the app counts as uninstalled, whatever its playtime says.
            var status = manifest is null ? InstallStatus.Owned : manifest.StateFlags.ToInstallStatus( manifest.UpdateResult );

            entries.Add( new SteamLibraryEntry(
                appId,
                name,
                status,
                manifest?.StateFlags,
                FindCover( steamRoot, appId ),
                Latest( manifest?.LastPlayed, usage?.LastPlayed ),
                usage?.PlaytimeMinutes,
                manifest?.SizeOnDisk,
                DownloadProgress( steamRoot, library_, manifest, status ) ) );
        }

        // Drop cached depot manifests that no current app manifest still stages.
        var staged = library.Values.SelectMany( found => found.Item1.StagedDepots.Select( depot => (depot.Key, depot.Value) ) ).ToHashSet();

        // The depot cache is pruned after the loop so that progress lookups in this scan can still
        // hit entries they need; without pruning it would grow with every update ever staged.
        foreach (var key in _depotManifests.Keys.Where( key => ! staged.Contains( key ) ))
            _depotManifests.TryRemove( key, out _ );

        return entries;
    }

    public IReadOnlyList<string> LibraryPaths( string steamRoot )
    {
        // The root always comes first, and the first-occurrence rule in ReadManifests depends on
        // that order.
        var paths = new List<string> { steamRoot };
        var registry = Path.Combine( steamRoot, "steamapps", "libraryfolders.vdf" );

        if (TryRead<IReadOnlyList<string>>( registry, SteamLibraryFoldersReader.Read, out var folders ))
            paths.AddRange( folders );

        // Folders are compared without case, so the root listed again in libraryfolders.vdf with
        // different casing is still read only once.
        return [ .. paths.Distinct( StringComparer.OrdinalIgnoreCase ) ];
    }

    private Dictionary<uint, (SteamAppManifest Manifest, string Library)> ReadManifests( IEnumerable<string> libraryPaths )
    {
        var found = new Dictionary<uint, (SteamAppManifest, string)>();

        // First occurrence wins, so the main library takes precedence over external folders.
        foreach (var library in libraryPaths)
        {
            var steamApps = Path.Combine( library, "steamapps" );

            if (!Directory.Exists( steamApps ))
                continue;

            try
            {
                foreach (var file in Directory.EnumerateFiles( steamApps, "appmanifest_*.acf" ))
                {
                    // TryAdd keeps the first manifest for an app id, so a duplicate in a later
                    // folder never replaces it.
                    if (TryRead( file, SteamAppManifestReader.Read, out SteamAppManifest? manifest ) && manifest is not null)
                        found.TryAdd( manifest.AppId, (manifest, library) );
                }
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                // An error while listing stops that folder part way, but manifests already found
                // and the other folders are kept.
                LogUnlistable( ex, "steamapps" );
            }
        }

        return found;
    }

    private (Dictionary<uint, SteamLocalAppUsage> Usage, HashSet<uint> Shortcuts) ReadLocalConfigs( string steamRoot )
    {
        var usage = new Dictionary<uint, SteamLocalAppUsage>();
        var shortcuts = new HashSet<uint>();
        var userData = Path.Combine( steamRoot, "userdata" );

        if (!Directory.Exists( userData ))
            return (usage, shortcuts);

        try
        {
            foreach (var account in Directory.EnumerateDirectories( userData ))
            {
                var config = Path.Combine( account, "config", "localconfig.vdf" );

                // An unreadable config is skipped for that account only; the other accounts still
                // contribute.
                if (!File.Exists( config ) || !TryRead( config, SteamLocalConfigReader.Read, out SteamLocalConfig? existing ))
                    continue;

                shortcuts.UnionWith( existing.PlayNextAppIds );

                foreach (var (appId, stored) in existing.Apps)
                {
                    // Across accounts the latest launch and the largest playtime win. Playtimes of
                    // 30 and 45 give 45; if every value is null or 0 the result is null.
                    usage[ appId ] = usage.TryGetValue( appId, out var previous ) ? previous with
                    {
                        LastPlayed = Latest( previous.LastPlayed, stored.LastPlayed ),
                        PlaytimeMinutes = Math.Max( previous.PlaytimeMinutes ?? 0, stored.PlaytimeMinutes ?? 0 ) is { } minutes and > 0 ? minutes : null
                    } : stored;
                }
            }
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            LogUnlistable( ex, "userdata" );
        }

        return (usage, shortcuts);
    }

    private IReadOnlyDictionary<uint, SteamAppInfoEntry> ReadAppInfo( string steamRoot, HashSet<uint> appIds )
    {
        var appInfo = Path.Combine( steamRoot, "appcache", "appinfo.vdf" );

        // If appinfo.vdf is missing or unreadable the result is an empty map, so no app is dropped
        // by type and names come from manifests only.
        return TryRead( appInfo, stream => SteamAppInfoReader.Read( stream, appIds ), out var found )
            ? found
            : new Dictionary<uint, SteamAppInfoEntry>();
    }

    /// <summary>
    /// Finds the cached cover: the plain file first, otherwise the first asset hash
    /// subdirectory, in ordinal order, that holds one.
    /// </summary>
    private string? FindCover( string steamRoot, uint appId )
    {
        var directory = Path.Combine( steamRoot, "appcache", "librarycache", appId.ToString() );
        var exact = Path.Combine( directory, _coverFileName );

        if (File.Exists( exact ))
            return exact;

        if (!Directory.Exists( directory ))
            return null;

        try
        {
            // Ordinal ordering makes the pick deterministic when several hash folders each hold a
            // cover.
            return Directory
                .EnumerateDirectories( directory )
                .Order( StringComparer.Ordinal )
                .Select( subdirectory => Path.Combine( subdirectory, _coverFileName ) )
                .FirstOrDefault( File.Exists );
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            LogUnlistable( ex, "librarycache" );
            return null;
        }
    }

    private void LogUnlistable( Exception ex, string folder )
    {
        logger.LogWarning( ex, "Skipped unlistable Steam {Folder} folder", folder );
    }

    /// <summary>
    /// Share of an update already written to disk, or <c>null</c> when the app is not
    /// mid-update, has no manifest or nothing to download. The depots' state files are
    /// preferred; the manifest's own downloaded byte count is the fallback.
    /// </summary>
    private double? DownloadProgress( string steamRoot, string? library, SteamAppManifest? manifest, InstallStatus status )
    {
        // Progress is only computed during an update with a positive download size, which also
        // guarantees the division below never divides by zero.
        if (status is not (InstallStatus.Updateable or InstallStatus.Installing) || manifest is null || manifest.BytesToDownload <= 0)
            return null;

        // The state files are used when they can be read, and the manifest's downloaded byte count
        // is used otherwise.
        var downloaded = (library is null ? null : DownloadedFromStateFiles( steamRoot, library, manifest )) ?? manifest.BytesDownloaded;

        // Clamped because the two counts can drift apart; 1.2 GB downloaded of 1 GB shows as 1.
        return Math.Clamp( (double)downloaded / manifest.BytesToDownload, 0, 1 );
    }

    /// <summary>
    /// Completed-chunk work banked in the manifest's staged depots' patch state files, or
    /// <c>null</c> when there are no staged depots or any state file or depot manifest can't
    /// be read (in which case the manifest's own <see cref="SteamAppManifest.BytesDownloaded"/>
    /// remains the best estimate).
    /// </summary>
    private long? DownloadedFromStateFiles( string steamRoot, string library, SteamAppManifest manifest )
    {
        if (manifest.StagedDepots.Count == 0)
            return null;

        long downloaded = 0;

        foreach (var (depotId, manifestId) in manifest.StagedDepots)
        {
            var stateFile = Path.Combine( library, "steamapps", "downloading", $"state_{manifest.AppId}_{depotId}.patch" );

            // If the state file belongs to another manifest, the update it tracked is stale, so
            // the whole sum is dropped rather than giving a partial figure.
            if (!TryRead( stateFile, SteamDownloadStateReader.Read, out SteamDownloadState? state ) || state.ManifestId != manifestId)
                return null;

            var depot = DepotManifest( steamRoot, depotId, manifestId );

            if (depot is null)
                return null;

            // Chunks the depot manifest doesn't list count as 0 bytes.
            downloaded += state.CompletedChunks.Sum( chunk => depot.ChunkDownloadSizes.GetValueOrDefault( chunk ) );
        }

        return downloaded;
    }

    private SteamDepotManifest? DepotManifest( string steamRoot, uint depotId, ulong manifestId )
    {
        if (_depotManifests.TryGetValue( (depotId, manifestId), out var cached ))
            return cached;

        var file = Path.Combine( steamRoot, "depotcache", $"{depotId}_{manifestId}.manifest" );

        // A file that holds a different manifest id is not cached, so it is read again on the next
        // attempt.
        if (!TryRead( file, SteamDepotManifestReader.Read, out SteamDepotManifest? depot ) || depot.ManifestId != manifestId)
            return null;

        _depotManifests[ (depotId, manifestId) ] = depot;

        return depot;
    }

    private static DateTimeOffset? Latest( DateTimeOffset? first, DateTimeOffset? second )
        => first is { } a && second is { } b && a > b ? first : second ?? first;

    private bool TryRead<T>( string file, Func<Stream, T?> read, out T? result )
    {
        result = default;

        if (!File.Exists( file ))
            return false;

        try
        {
            // ReadWrite sharing lets the file be read while Steam still has it open for writing.
            using var stream = new FileStream( file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite );

            result = read( stream );

            return true;
        }
        catch (Exception ex) when (ex is KeyValueException or InvalidDataException or EndOfStreamException or IOException or UnauthorizedAccessException)
        {
            logger.LogWarning( ex, "Skipped unreadable Steam file {FileName}", Path.GetFileName( file ) );

            return false;
        }
    }
}
