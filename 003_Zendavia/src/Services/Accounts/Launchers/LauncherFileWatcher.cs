using System.IO;
using Zendavia.Utilities;

namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// Watches the launcher folders for changes and reports, after a quiet period, that the library may have
/// changed.
/// </summary>
/// <param name="quietPeriod">
/// How long the folders must stay untouched before the library is scanned. A launcher writes one install
/// across several files, so changes are gathered until this period has passed without another one.
/// </param>
/// <param name="timeProvider">Used to measure the quiet period, so tests can control time.</param>
/// <param name="logger">Logs a folder that cannot be watched.</param>
/// <param name="onChanged">Invoked once per quiet period after changes.</param>
public sealed class LauncherFileWatcher(
    TimeSpan quietPeriod,
    TimeProvider timeProvider,
    ILogger logger,
    Action onChanged) : IDisposable
{
    private readonly Lock _lock = new();
    private readonly Debouncer _debouncer = new((int)quietPeriod.TotalMilliseconds, false, timeProvider);
    private readonly ILogger _logger = logger;
    private readonly Action _onChanged = onChanged;

    private readonly Dictionary<WatchedFolder, FileSystemWatcher> _watchers =
        new(WatchedFolderComparer.Instance);

    private bool _isDisposed;

    /// <summary>
    /// Starts watching <paramref name="folders" /> and stops watching everything else.
    /// </summary>
    /// <remarks>
    /// A folder that does not exist, or that cannot be watched, is skipped rather than thrown: indexing must
    /// not fail because a launcher was never installed, and the next <see cref="Watch" /> call will retry.
    /// Calling this again with the same folders keeps the existing watchers, so it is safe to call on every
    /// library scan.
    /// </remarks>
    public void Watch(IEnumerable<WatchedFolder> folders)
    {
        // Folders that do not exist are dropped before the lock is taken, and paths are made
        // absolute so that a relative and an absolute spelling of one directory compare equal.
        var wanted = folders
            .Where(folder => Directory.Exists(folder.Path))
            .Select(folder => folder with { Path = Path.GetFullPath(folder.Path) })
            .ToHashSet(WatchedFolderComparer.Instance);

        // Watchers are added and removed under the same lock that Dispose takes, so a Watch call
        // that races with Dispose cannot add a watcher after the dictionary has been cleared.
        using var scope = _lock.EnterScope();
        if (_isDisposed)
            return;

        // A folder that is no longer in the list stops being watched. Without this, a launcher install that
        // moves would leave a watcher pointed at the old directory for the rest of the session.
        foreach (var folder in _watchers.Keys.Where(folder => !wanted.Contains(folder)).ToList())
        {
            _watchers[folder].Dispose();
            _ = _watchers.Remove(folder);
        }

        // A folder already in the dictionary keeps its watcher, so events are not lost while a
        // repeated call rebuilds the same set.
        foreach (var folder in wanted.Where(folder => !_watchers.ContainsKey(folder)))
        {
            var watcher = TryCreateWatcher(folder);
            // A folder that could not be watched is left out, so the next call tries it again.
            if (watcher is not null)
                _watchers[folder] = watcher;
        }
    }

    public void Dispose()
    {
        using var scope = _lock.EnterScope();
        if (_isDisposed)
            return;

        _isDisposed = true;

        foreach (var watcher in _watchers.Values)
            watcher.Dispose();

        _watchers.Clear();
        _debouncer.Dispose();
    }

    private FileSystemWatcher? TryCreateWatcher(WatchedFolder folder)
    {
        try
        {
            var watcher = new FileSystemWatcher(folder.Path)
            {
                NotifyFilter = NotifyFilters.FileName
                             | NotifyFilters.DirectoryName
                             | NotifyFilters.Size
                             | NotifyFilters.LastWrite,
                IncludeSubdirectories = folder.IncludeSubdirectories,
            };

            foreach (var filter in folder.Filters)
                watcher.Filters.Add(filter);

            watcher.Changed += OnFileEvent;
            watcher.Created += OnFileEvent;
            watcher.Deleted += OnFileEvent;
            watcher.Renamed += OnFileEvent;

            // An error, such as an overflow of the internal buffer, cannot be attributed to a file, so it is
            // reported as a change in its own right.
            watcher.Error += (_, _) => ReportChange();

            // Events are enabled only after every handler is attached, so no event can fire before
            // the watcher is set up.
            watcher.EnableRaisingEvents = true;
            return watcher;
        }
        catch (Exception exception) when (exception is IOException
                                               or UnauthorizedAccessException
                                               or ArgumentException)
        {
            _logger.LogWarning(exception, "Could not watch a launcher folder");
            return null;
        }
    }

    private void OnFileEvent(object sender, FileSystemEventArgs e) => ReportChange();

    private void ReportChange()
    {
        // This runs on watcher threads, so the disposed check and the debounce are taken under the
        // lock to avoid scheduling on a disposed debouncer.
        using var scope = _lock.EnterScope();
        if (_isDisposed)
            return;

        _debouncer.Debounce(_onChanged);
    }

    private sealed class WatchedFolderComparer : IEqualityComparer<WatchedFolder>
    {
        public static WatchedFolderComparer Instance { get; } = new();

        public bool Equals(WatchedFolder? x, WatchedFolder? y) =>
            x is not null
            && y is not null
            && string.Equals(x.Path, y.Path, StringComparison.OrdinalIgnoreCase)
            && x.IncludeSubdirectories == y.IncludeSubdirectories
            && x.Filters.SequenceEqual(y.Filters, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Filters are left out of the hash, since Equals compares them in order; folders that
        /// differ only in filters share a bucket and are told apart by Equals.
        /// </summary>
        public int GetHashCode(WatchedFolder obj) =>
            HashCode.Combine(StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Path),
                obj.IncludeSubdirectories);
    }
}
