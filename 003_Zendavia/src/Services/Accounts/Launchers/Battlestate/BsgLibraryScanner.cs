/*
 * Builds a library view of the Battlestate launcher's games from four sources: the launcher
 * settings file, its rotating log files, the install folders on disk and the file names in the
 * launcher's temporary download folder. Scan reads the settings first, because their games root
 * and temp folder replace the default folders. It then reads the log, looks for each known game's
 * executable and version metadata, and hands these facts to Status to pick an install state. The
 * log cache and last log snapshot persist between scans, so repeated scans parse only newly
 * appended complete log lines. Caught read failures are logged as warnings and skipped instead of
 * ending the scan.
 */
using Zendavia.Shared.Enums;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts.Launchers.Battlestate;

public sealed class BsgLibraryScanner(ILogger logger)
{
	private readonly ILogger _logger = logger;
	/// <summary>
	/// Returned when the logs folder is missing, or when reading fails before any log was read
	/// successfully.
	/// </summary>
	private static readonly BsgLauncherLog Empty = new(new Dictionary<string, BsgGameLog>(), false);
	/// <summary>
	/// Holds the incremental log reader between scans; it is set to null whenever the logs folder
	/// is missing or reading fails, which forces a full re-read next time.
	/// </summary>
	private LogCache? _log;
	private static readonly BsgGame[] _games = [new("eft", "eft", "Escape from Tarkov", "EscapeFromTarkov.exe", ["Escape from Tarkov", "EFT"]), new("arena", "eft-arena", "Escape from Tarkov: Arena", "EscapeFromTarkovArena.exe", ["Escape from Tarkov Arena", "Escape from Tarkov Arena Live", "Arena"])];
	/// <summary>
	/// The newest log and the one before it are replayed.
	/// </summary>
	private const int LogsToRead = 2;
	/// <summary>
	/// Recursion depth for the executable search below each games root, used only after the named
	/// folders have been checked.
	/// </summary>
	private const int InstallSearchDepth = 2;
	private BsgLauncherLog? _lastLog;

	private sealed record BsgGame(
		string LauncherName,
		string GameId,
		string Name,
		string Executable,
		IReadOnlyList<string> Folders);
	private sealed record Install(
		string Executable,
		string Version);
	private readonly record struct PendingDownload(
		bool Update,
		bool FirstInstall);

	/// <summary>
	/// Matching is case-insensitive, so "EFT" matches the "eft" game id.
	/// </summary>
	public static bool IsKnownGame(string gameId) => _games.Any(game => game.GameId.Equals(gameId, StringComparison.OrdinalIgnoreCase));

	public string? FindLauncherFromSettings(string settingsFile)
	{
		if (!File.Exists(settingsFile) || !TryRead(settingsFile, BsgFilesReader.ReadSettings, out var settings))
			return null;
		return BsgFilesReader.LauncherNextTo(settings.TempFolder);
	}

	public BsgScan Scan(BsgFiles files, bool launcherRunning)
	{
		var knownGames = new List<string>();
		BsgSettings? settings = null;
		// When the settings file exists but cannot be read, every game is added to knownGames and
		// the loop below lists it without a name.
		if (File.Exists(files.SettingsFile) && !TryRead(
			files.SettingsFile,
			BsgFilesReader.ReadSettings,
			out settings))
			knownGames.AddRange(_games.Select(game => game.GameId));

		var log = ReadLog(files.LogsFolder);
		var gameRoots = settings?.GamesRootDir is { } settingsRoot
			? new[] { settingsRoot }
			: files.DefaultGamesFolders;
		var downloads = PendingDownloads(
			settings?.TempFolder is { } settingsTemp
				? [settingsTemp]
				: files.DefaultGamesFolders.Select(root => Path.Combine(root, "BsgLauncher", "Temp")));
		// The launcher counts as open only when the log says so and the caller reports the process
		// running; otherwise active work is shown as queued.
		var isOpen = log.LauncherOpen && launcherRunning;
		var entries = new List<BsgLibraryEntry>();
		foreach (var game in _games)
		{
			var unnamed = knownGames.Contains(game.GameId);
			// Settings list owned games by launcher name, not by game id.
			var owned = settings?.Games.FirstOrDefault(candidate => candidate.Name.Equals(game.LauncherName, StringComparison.OrdinalIgnoreCase));
			// TryFindInstall returns false only when a found install's version file cannot be
			// read; a game that is simply not installed continues with a null install.
			if (!TryFindInstall(gameRoots, game, out var install))
			{
				if (!unnamed)
					knownGames.Add(game.GameId);
				continue;
			}
			var branch = owned?.SelectedBranch ?? "live";
			// Log entries are keyed by launcher name and branch, such as "eft.live" when no branch
			// is selected.
			var logged = log.Games.GetValueOrDefault(game.LauncherName + "." + branch);
			// For a temp file named "eft_live_1.2-1.3", the prefix "eft_live_" is stripped,
			// leaving "1.2-1.3".
			var completedFiles = downloads
				.Where(file => file.StartsWith(game.LauncherName + "_" + branch + "_", StringComparison.OrdinalIgnoreCase))
				.Select(file => file[(game.LauncherName + "_" + branch + "_").Length..])
				.ToList();
			// A suffix containing '-' counts as an update download, and one without it counts as a
			// first install; "1.2-1.3" sets Update.
			var download = new PendingDownload(
				completedFiles.Any(versions => versions.Contains('-')),
				completedFiles.Any(versions => !versions.Contains('-')));
			var status = Status(install, owned, logged, isOpen, download);
			// A null status means the game is neither installed nor owned, so it is left out of
			// the entries.
			if (status is not var (kind, progress))
				continue;
			entries.Add(new BsgLibraryEntry(game.GameId, unnamed ? null : game.Name, install?.Executable, kind, progress));
		}
		return new BsgScan(entries, knownGames, gameRoots);
	}

	private static (InstallStatus Status, double? Progress)? Status(
		Install? install,
		BsgOwnedGame? owned,
		BsgGameLog? logged,
		bool launcherOpen,
		PendingDownload download)
	{
		if (install is null && owned is null)
			return null;
		var installing = owned?.Installing == true;
		// True when the log has no installed version yet but reports an update in progress or
		// paused.
		var downloaded = logged is { InstalledVersion: null, UpdateState: "DownloadingUpdate" or "InstallingUpdate" or "Pause" };
		// With an install on disk, any pending download file is enough. Without one, an update
		// file counts only when the log confirms the download.
		if (installing
			|| (install is null
			? download.FirstInstall || (download.Update && downloaded)
			: download.Update || download.FirstInstall))
		{
			if (logged?.UpdateState is "DownloadingUpdate" or "ConsistencyChecking" or "InstallingUpdate")
				return (launcherOpen ? InstallStatus.Installing : InstallStatus.Queued, logged.Progress);
			if (logged?.UpdateState == "Pause")
				return (InstallStatus.Queued, logged.Progress);
			if (installing)
				return (launcherOpen ? InstallStatus.Installing : InstallStatus.Queued, null);
			// When download files exist but the log has no update state, the game is shown as
			// queued without progress.
			if (logged?.UpdateState is null)
				return (InstallStatus.Queued, null);
		}
		if (install is null)
			return (InstallStatus.Owned, null);
		// Installed unless the log requires an update for the version on disk; a log version of
		// "1.0" with "1.1" on disk means the update already happened.
		if (logged?.State != "UpdateRequired" || (logged.InstalledVersion is not null && logged.InstalledVersion != install.Version))
			return (InstallStatus.Installed, null);
		return (InstallStatus.Updateable, null);
	}

	private bool TryFindInstall(IReadOnlyList<string> gamesFolders, BsgGame game, out Install? install)
	{
		install = null;
		// The game's named folders are tried under each root before the recursive search by
		// executable name, so a named folder wins when both match.
		foreach (var folder in gamesFolders.SelectMany(root => game.Folders.Select(folder => Path.Combine(root, folder))).Concat(gamesFolders.SelectMany(root => FoldersHolding(root, game.Executable))))
		{
			var executable = Path.Combine(folder, game.Executable);
			var metadata = Path.Combine(folder, "ConsistencyInfo");
			if (!File.Exists(executable) || !File.Exists(metadata))
				continue;
			// An unreadable version file stops the search instead of falling back to another
			// candidate folder.
			if (!TryRead(metadata, BsgFilesReader.ReadInstalledVersion, out var version))
				return false;
			install = new Install(executable, version);
			return true;
		}
		return true;
	}

	private List<string> FoldersHolding(string root, string executable)
	{
		try
		{
			// IgnoreInaccessible skips locked subfolders, while the catch handles failures on the
			// root itself.
			return !Directory.Exists(root)
				? []
				: Directory.EnumerateFiles(root, executable, new EnumerationOptions { RecurseSubdirectories = true, MaxRecursionDepth = InstallSearchDepth, IgnoreInaccessible = true })
					.Select(file => Path.GetDirectoryName(file)!)
					.ToList();
		}
		catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
		{
			// An inaccessible folder should not hide the launcher entries.
			_logger.LogWarning(ex, "Skipped the unreadable Battlestate games folder {Folder}", root);
			return [];
		}
	}

	private List<string> PendingDownloads(IEnumerable<string> tempFolders)
	{
		var names = new List<string>();
		foreach (var folder in tempFolders)
		{
			try
			{
				// Only file names are kept; Scan matches them against the game and branch prefix.
				if (Directory.Exists(folder))
					names.AddRange(Directory.EnumerateFiles(folder).Select(Path.GetFileName)!);
			}
			catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
			{
				_logger.LogWarning(ex, "Skipped the unreadable Battlestate launcher download folder");
			}
		}
		return names;
	}

	private BsgLauncherLog ReadLog(string logsFolder)
	{
		try
		{
			if (!Directory.Exists(logsFolder))
			{
				_log = null;
				return _lastLog = Empty;
			}
			// Ordinal name order picks the newest two; with logs named _1, _2 and _3 this takes _3
			// and _2, then reverses them so the newest, _2 then _3, ends up last.
			var files = new DirectoryInfo(logsFolder).EnumerateFiles("BSG_Launcher_*.log")
				.OrderByDescending(file => file.Name, StringComparer.Ordinal)
				.Take(LogsToRead)
				.Reverse()
				.ToList();
			// The cache is reused only while the same files remain and only the newest one has
			// grown.
			if (_log is null || !_log.Continues(files))
				_log = new LogCache(files);
			return _lastLog = _log.Read();
		}
		catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
		{
			// Logs are rotated and written concurrently by the launcher. Keeping
			// the last successful snapshot preserves the library view until the next read.
			_log = null;
			_logger.LogWarning(ex, "Kept the last Battlestate launcher log while the log cannot be read");
			// On failure the previous snapshot stays visible; Empty is used only when no read has
			// succeeded yet.
			return _lastLog ?? Empty;
		}
	}

	private bool TryRead<T>(string file, Func<Stream, T> read, out T result)
	{
		result = default!;
		try
		{
			// These sharing flags let the launcher keep writing, replacing or deleting the file
			// while it is open here.
			using var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete);
			result = read(stream);
			return true;
		}
		catch (Exception ex) when (ex is InvalidDataException or IOException or UnauthorizedAccessException)
		{
			// Another file should not hide the whole library when one file is corrupt, unavailable, or replaced by the launcher.
			_logger.LogWarning(ex, "Skipped unreadable Battlestate file {FileName}", Path.GetFileName(file));
			return false;
		}
	}

	private sealed class LogCache
	{
		private readonly List<(string Path, long Length)> _files;
		private readonly BsgLauncherLogReader _reader = new();
		private long _offset;
		private BsgLauncherLog? _result;

		/// <summary>
		/// Every log except the newest is read fully once here, since only the newest is expected
		/// to grow.
		/// </summary>
		public LogCache(IReadOnlyList<FileInfo> logs)
		{
			_files = logs.Select(log => (log.FullName, log.Length)).ToList();
			foreach (var (path, _) in _files.SkipLast(1))
			{
				using var stream = Open(path);
				using var reader = new StreamReader(stream);
				while (reader.ReadLine() is { } line)
					_reader.Add(line);
			}
		}

		/// <summary>
		/// Older files must keep their exact recorded length, while the newest may only grow past
		/// the consumed offset; a shorter newest file triggers a rebuild.
		/// </summary>
		public bool Continues(IReadOnlyList<FileInfo> logs) => logs.Count == _files.Count && logs.Select((log, index) => log.FullName == _files[index].Path && (index == logs.Count - 1 ? log.Length >= _offset : log.Length == _files[index].Length)).All(same => same);

		public BsgLauncherLog Read()
		{
			// With no log files, the reader's empty result is built once and cached.
			if (_files.Count == 0)
				return _result ??= _reader.ToLog();
			using var log = Open(_files[^1].Path);
			// Nothing new was appended, so the cached result is returned without parsing again.
			if (log.Length == _offset && _result is not null)
				return _result;
			log.Position = _offset;
			var bytes = new byte[log.Length - _offset];
			log.ReadExactly(bytes);
			// Only complete lines are consumed. For the bytes "a\nb", end is 2, so "a" is parsed
			// and "b" is read again once its newline arrives.
			var end = Array.LastIndexOf(bytes, (byte)'\n') + 1;
			var text = System.Text.Encoding.UTF8.GetString(bytes, 0, end);
			// A UTF-8 byte-order mark may start the file; trim it when
			// the read starts at the file beginning.
			if (_offset == 0)
				text = text.TrimStart('\uFEFF');
			foreach (var line in text.Split('\n', StringSplitOptions.RemoveEmptyEntries))
				_reader.Add(line);
			_offset += end;
			// When no complete line arrived, the earlier result is kept instead of rebuilding the
			// log.
			return _result = end == 0 && _result is not null ? _result : _reader.ToLog();
		}

		private static FileStream Open(string path) => new(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete);
	}
}
