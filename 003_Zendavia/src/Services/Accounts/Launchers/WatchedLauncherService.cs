using AsyncAwaitBestPractices;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Launchers;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Stores;
using LormeDor.Core.Services;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace Zendavia.Services.Accounts.Launchers;

/// Shared by launchers whose library is a set of folders that are watched, rather than
/// scanned once. A change re-reads the games, fires `NewGamesFound` when a game appears
/// that wasn't known before, and re-runs the install scan on the main thread. Which
/// folders to watch, what counts as a game and how to read it off disk are up to each
/// launcher.
///
/// `FileSystemWatcher` can miss changes when Windows drops its buffer. `PollEvery()` is
/// the backstop: it triggers the same refresh on a timer.
public abstract class WatchedLauncherService<T>
	: BaseLauncherService<T>, IReportsNewGames, IDisposable, IAsyncDisposable
	where T : LauncherGame
{
	/// <summary>
	/// Raised from a refresh pass, off the main thread, only when a key appears that the previous
	/// pass didn't have.
	/// </summary>
	public event EventHandler? NewGamesFound; 

	protected static TimeSpan PollInterval => _pollInterval;

	/// How long a folder has to stop changing before its games are scanned. An installer
	/// rewrites its files for minutes on end, and scanning per event would read them
	/// while they are still being written.
	private static readonly TimeSpan _quietPeriod = TimeSpan.FromMilliseconds(500);

	/// A poll only backs up the watcher, so five seconds is enough, and most ticks find
	/// nothing changed.
	private static readonly TimeSpan _pollInterval = TimeSpan.FromSeconds(5);

	private readonly LauncherFileWatcher _watcher;
	private readonly IMainThreadDispatcher _mainThreadDispatcher;
	private readonly TimeProvider _timeProvider;

	/// Set when a change arrives. A refresh in flight picks it up on its next pass.
	private int _refreshRequested;
	private ITimer? _poll;
	private TimeSpan _pollEvery;
	private bool _isDisposed;
	private readonly System.Threading.Lock _pollLock = new();

	/// Only one refresh is in flight at a time. A request that arrives meanwhile is
	/// handled by another pass once the gate is free.
	private readonly SemaphoreSlim _refreshGate = new(1, 1);

	protected WatchedLauncherService(ILibraryStore libraryStore, ILogger<WatchedLauncherService<T>> logger, IBrowserLauncher browserLauncher, ILocalLibraryService localLibraryService, TimeProvider timeProvider, IMainThreadDispatcher mainThreadDispatcher)
		: base(libraryStore, logger, browserLauncher, localLibraryService)
	{
		_watcher = new LauncherFileWatcher(_quietPeriod, timeProvider, logger, OnFilesChanged);
		_mainThreadDispatcher = mainThreadDispatcher;
		_timeProvider = timeProvider;
	}

	/// Points the watcher at `folders`, replacing what it was watching.
	protected void Watch(IEnumerable<WatchedFolder> folders) => _watcher.Watch(folders);

	/// <summary>
	/// `false` stops the timer; `true` polls at `PollInterval`.
	/// </summary>
	protected void PollWhile(bool poll) => PollEvery(poll ? PollInterval : null);

	/// <summary>
	/// `null` stops and drops the timer even after disposal. A non-null interval after `Dispose` is
	/// ignored. Asking for the current interval again leaves the timer's phase untouched, so a
	/// caller that sets the interval on every scan doesn't keep pushing the next tick away.
	/// </summary>
	protected void PollEvery(TimeSpan? interval)
	{
		TimeSpan next;
		 using (_pollLock.EnterScope()) {
			if (interval is not { } n) {
				_poll?.Dispose();
				_poll = null;

				return;
			}
			if (_isDisposed) return;

			next = n;
			if (_poll == null) {
				// The timer feeds the same path as a file event, so a tick while a refresh is
				// running only sets the request flag.
				_poll = _timeProvider.CreateTimer(_ => OnFilesChanged(), null, next, next);
				_pollEvery = next;
				return;
			}

			if (_pollEvery == next) return;

			_poll.Change(next, next);
			_pollEvery = next; 
		}
	}

	public override async Task UpdateInventoryGameInstallationStatuses()
	{
		// Waits its turn rather than skipping: a caller of the install scan expects it to run,
		// unlike a watcher refresh, which a pass in flight already covers.
		await _refreshGate.WaitAsync();
		try {
			await base.UpdateInventoryGameInstallationStatuses();
		} finally {
			// Releasing through this helper, not `Release()` directly, lets a change that arrived
			// during the scan start its own pass.
			ReleaseRefreshGate();
		}
	}

	public override async Task SyncLocalOnlyGamesAsync(CancellationToken sessionToken)
	{
		// Holds the same gate as the install scan, so the two can't interleave.
		await _refreshGate.WaitAsync();
		try {
			sessionToken.ThrowIfCancellationRequested();
			await base.SyncLocalOnlyGamesAsync(sessionToken);
		} finally {
			ReleaseRefreshGate();
		}
	}

	public void Dispose()
	{
		using (_pollLock.EnterScope())
		{
			// Keep the flag under the same lock `PollEvery` holds and consults,
			// so a concurrent `PollEvery` can't start a timer after its `Dispose`.
			// `volatile`: the `OnFilesChanged` check below reads outside the lock.
			Volatile.Write(ref _isDisposed, true);
			_poll?.Dispose();
			_poll = null;
		}

		_watcher.Dispose();
		GC.SuppressFinalize(this);
	}

	public async ValueTask DisposeAsync()
	{
		// Stops the timer and watcher first, so no new refresh can begin while this waits.
		Dispose();
		// Waits out a refresh that is already in flight.
		await _refreshGate.WaitAsync();

		// Handed straight back so a `ReleaseRefreshGate` already queued doesn't block; it sees the
		// disposed flag and does nothing.
		_refreshGate.Release();
	}

	private void OnFilesChanged()
	{
		if (Volatile.Read(ref _isDisposed)) return;

		// Set before trying the gate, so a pass that is running sees it on its next loop check, or
		// the releasing pass starts one.
		Interlocked.Exchange(ref _refreshRequested, 1);

		RefreshAsync().SafeFireAndForget();
	}

	private async Task RefreshAsync()
	{
		// One pass at a time: a refresh in flight covers the changes that prompted
		// this one too, because it scans the folders as they are now.
		if (!_refreshGate.Wait(0)) return;

		try {
			// The flag is cleared at the start of a pass, not the end: a change during the pass
			// sets it again and causes one more pass.
			while (!Volatile.Read(ref _isDisposed) && Interlocked.Exchange(ref _refreshRequested, 0) == 1) {
				// Snapshot of the keys before the reload, to tell new games from ones already
				// known.
				var known = AllGames.Keys.ToHashSet();

				// Not awaited; the comparison below relies on this reloading `AllGames` before it
				// returns.
				InitializeAsync(force: true);

				if (AllGames.Keys.Any(key => !known.Contains(key))) 
					NewGamesFound?.Invoke(this, EventArgs.Empty);

				// Install status touches the library store, which is updated on the main thread.
				await _mainThreadDispatcher.InvokeOnMainThreadAsync(() => UpdateInstallationStatusesAsync(true));
			}
		} catch (Exception exception) {
			_logger.LogError(exception, "Failed to refresh {Launcher} games after their files changed", ProductSourceInternalName);
		} finally {
			ReleaseRefreshGate();
		}
	}

	private void ReleaseRefreshGate()
	{
		_refreshGate.Release();

		// A change that arrived while the gate was held would otherwise sit until
		// the next file event — which, once an install has finished, may never come.
		if (Volatile.Read(ref _refreshRequested) == 1 && !Volatile.Read(ref _isDisposed))
			RefreshAsync().SafeFireAndForget();
	}
}
