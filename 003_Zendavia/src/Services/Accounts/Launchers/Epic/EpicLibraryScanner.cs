using System.Collections.Concurrent;
using Zendavia.Shared.Enums;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers.Epic;

/// <summary>Reads the Epic Games Launcher's downloaded-game manifests.</summary>
public sealed class EpicLibraryScanner(ILogger logger)
{
	/// <summary>The folder of uninstalled downloads beside the complete manifests.</summary>
	public const string PendingFolder = "Pending";

	/// <summary>The Epic catalog cache, relative to the Launcher's data folder.</summary>
	public const string CatalogCacheFileName = "catcache.bin";

	/// <summary>The file that exists exactly while the Launcher installs a game.</summary>
	private const string _lockFile = ".lock";

	/// <summary>The progress share before staging for a fresh install.</summary>
	private const double _installStartWeight = 0.06;

	/// <summary>The progress share before staging for an update.</summary>
	private const double _updateStartWeight = 0.03;

	/// <summary>The span over which staged bytes reach the new build's.</summary>
	private const double _stagingWeight = 0.79;

	/// <summary>The whole span: staging, then the measured promotion tail.</summary>
	private const double _totalWeight = 1.05;

	/// <summary>The marker whose presence means staging is complete.</summary>
	private const string _movedMarker = "$movedMarker";

	/// <summary>Every scanned build manifest, by absolute path, carrying its parsed file list;
	/// an entry is reused while the file's timestamp and size match.</summary>
	private readonly ConcurrentDictionary<string, (DateTime WriteTimeUtc, long Length, EpicBuildManifest Manifest)> _builds = new(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// The Launcher's data folder, the parent of its manifests folder.
	/// </summary>
	public static string DataFolder(string manifestsFolder)
		=> Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(Path.GetFullPath(manifestsFolder)));

	/// <summary>The Epic Games catalog cache beside a manifests folder.</summary>
	public static string CatalogCacheFile(string manifestsFolder)
		=> Path.Combine(DataFolder(manifestsFolder), "Catalog", CatalogCacheFileName);

	/// <summary>
	/// Epic games — complete installs, uninstalled downloads and the remaining catalog games.
	/// Progress is the share of an install's bytes in hand.
	/// </summary>
	public IReadOnlyList<EpicLibraryEntry> Scan(string manifestsFolder)
	{
		var items = new Dictionary<string, (EpicInstallItem Item, bool Pending)>(StringComparer.OrdinalIgnoreCase);
		foreach (var item in ReadItems(manifestsFolder))
		{
			// Keyed by installation GUID, so two .item files for one install keep only the later
			// one read.
			items[item.InstallationGuid] = (item, false);
		}
		// A Pending record supersedes the download's complete record, as in the Launcher.
		foreach (var item in ReadItems(Path.Combine(manifestsFolder, PendingFolder)))
		{
			// Runs after the complete records so that a Pending record replaces the complete one
			// sharing its GUID.
			items[item.InstallationGuid] = (item, true);
		}
		// A changed download reads its unchanged bytes from the complete build beside it.
		var usedBuilds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		var entries = new Dictionary<string, EpicLibraryEntry>(StringComparer.OrdinalIgnoreCase);
		foreach (var (item, pending) in items.Values)
		{
			// Add-ons never get an entry of their own, so they neither show up nor mark any build
			// manifest as used.
			if (item.IsAddOn)
			{
				continue;
			}

			// An unfinished download is kept whether or not its install folder exists.
			var uninstalled = pending || item.IsIncompleteInstall;
			if (!uninstalled && !Directory.Exists(item.InstallLocation))
			{
				continue;
			}

			// The lock file separates an active install from a paused one; a complete install
			// always counts as Installed.
			var status = !uninstalled ? InstallStatus.Installed
				: File.Exists(Path.Combine(item.ManifestLocation, _lockFile)) ? InstallStatus.Installing : InstallStatus.Paused;
			var entry = new EpicLibraryEntry($"{item.CatalogNamespace}:{item.CatalogItemId}", item.AppName, item.DisplayName,
				status, uninstalled ? InstallProgress(item, usedBuilds) : null);
			// TryAdd keeps the first record per catalog id, so a second manifest for the same game
			// is dropped.
			entries.TryAdd(entry.CatalogId, entry);
		}
		// Catalog games no manifest covers are added without progress.
		foreach (var game in ReadCatalog(manifestsFolder))
		{
			// Manifest entries were added first, so a catalog game already covered keeps its
			// manifest status.
			entries.TryAdd(game.CatalogId, new EpicLibraryEntry(game.CatalogId, game.AppName, game.Title, InstallStatus.Installed, null));
		}
		// Evicts cached manifests this scan never touched, so the cache holds only the builds of
		// current downloads.
		foreach (var path in _builds.Keys.Where(path => !usedBuilds.Contains(path)))
		{
			_builds.TryRemove(path, out _);
		}
		return entries.Values.ToList();
	}

	private IReadOnlyList<EpicCatalogGame> ReadCatalog(string manifestsFolder)
	{
		var path = CatalogCacheFile(manifestsFolder);
		return File.Exists(path) && TryRead(path, EpicCatalogCacheReader.Read, out var games)
			? games : [];
	}

	/// <summary>Every readable record in a folder, skipping any the Launcher is writing or has corrupted.</summary>
	private IEnumerable<EpicInstallItem> ReadItems(string folder)
	{
		string[] paths;
		try
		{
			paths = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.item") : [];
		}
		catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
		{
			logger.LogWarning(exception, "Skipped unlistable Epic manifests folder");
			yield break;
		}

		foreach (var path in paths)
		{
			if (TryRead(path, EpicInstallItemReader.Read, out var item))
			{
				yield return item;
			}
		}
	}

	/// <summary>
	/// The bytes staged so far as a share of the bytes an install writes, by the pending
	/// build's manifest; null when that manifest or the staging folder is unreadable.
	/// </summary>
	private double? InstallProgress(EpicInstallItem item, HashSet<string> usedBuilds)
	{
		// Registers the pending build as used before any early return, so its cache entry survives
		// this scan.
		var build = Build(item.PendingManifestPath, usedBuilds);
		if (build == null)
		{
			return null;
		}

		var used = Build(item.CompleteManifestPath, usedBuilds);
		// A complete build beside the download makes this an update, which starts at the smaller
		// share.
		var start = used == null ? _installStartWeight : _updateStartWeight;

		// An install past the moved marker has finished staging.
		if (File.Exists(Path.Combine(item.InstallLocation, _movedMarker)))
		{
			// With staging done the result is fixed: 0.85 / 1.05 ≈ 0.81 for an install, 0.82 /
			// 1.05 ≈ 0.78 for an update.
			return (start + _stagingWeight) / _totalWeight;
		}

		// An update writes only the bytes that differ from the complete build; a fresh install
		// writes the whole build.
		var total = used == null ? build.BuildSize : build.BytesToWrite(used);
		// Returns null on a zero total to avoid dividing by it, including when an update changes
		// no bytes.
		if (total <= 0)
		{
			return null;
		}

		var staged = StagedBytes(item);
		// Staged bytes are capped at the total, so mid-staging progress never passes the
		// moved-marker value; e.g. install, half staged: (0.06 + 0.395) / 1.05 ≈ 0.43.
		return staged == null ? null : (start + _stagingWeight * Math.Min(1, staged.Value / (double)total)) / _totalWeight;
	}

	/// <summary>The size of the files staged so far, or 0 when the folder does not exist yet.</summary>
	private long? StagedBytes(EpicInstallItem item)
	{
		var folder = Path.Combine(item.StagingLocation, "f");
		if (!Directory.Exists(folder))
		{
			// A missing staging folder means nothing is staged yet, which gives progress 0 rather
			// than unknown.
			return 0;
		}
		try
		{
			return new DirectoryInfo(folder).EnumerateFiles("*", SearchOption.AllDirectories).Sum(file => file.Length);
		}
		catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
		{
			logger.LogWarning(exception, "Skipped unlistable Epic staging folder");
			return null;
		}
	}

	/// <summary>The cached parse of a build manifest, re-read only when the file changed.</summary>
	private EpicBuildManifest Build(string path, HashSet<string> usedBuilds)
	{
		// An empty path means the record names no manifest, so it is neither read nor counted as
		// used.
		if (path.Length == 0 || ReadMetadata(path) is not { } metadata)
		{
			return null;
		}
		// Marked as used even if the parse below fails, so the cached entry is kept through this
		// scan.
		usedBuilds.Add(path);
		// The cache is trusted only while both timestamp and size match; either one changing
		// forces a re-read.
		if (_builds.TryGetValue(path, out var cached) && cached.WriteTimeUtc == metadata.WriteTimeUtc && cached.Length == metadata.Length)
		{
			return cached.Manifest;
		}
		if (!TryRead(path, EpicBuildManifestReader.Read, out var manifest))
		{
			return null;
		}
		_builds[path] = (metadata.WriteTimeUtc, metadata.Length, manifest);
		return manifest;
	}

	/// <summary>A build manifest's modification time and size, or null when it is gone.</summary>
	private (DateTime WriteTimeUtc, long Length)? ReadMetadata(string path)
	{
		try
		{
			var file = new FileInfo(path);
			return file.Exists ? (file.LastWriteTimeUtc, file.Length) : null;
		}
		catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
		{
			logger.LogWarning(exception, "Skipped unreadable Epic file {FileName}", Path.GetFileName(path));
			return null;
		}
	}

	/// <summary>Reads one Launcher file without taking write access; the Launcher can be writing at any moment.</summary>
	private bool TryRead<T>(string file, Func<Stream, T> read, out T result)
	{
		result = default;
		try
		{
			// FileShare.ReadWrite lets the open succeed while the Launcher holds the file open for
			// writing.
			using var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			result = read(stream);
			return true;
		}
		catch (Exception exception) when (exception is InvalidDataException or EndOfStreamException or IOException or UnauthorizedAccessException)
		{
			logger.LogWarning(exception, "Skipped unreadable Epic file {FileName}", Path.GetFileName(file));
			return false;
		}
	}
}
