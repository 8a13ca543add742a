using System.Runtime.CompilerServices;

namespace Zendavia.Utilities;

/// <summary>
/// A debounce utility that delays the invocation of an action, ensuring only
/// the latest call within the specified window executes.
/// Unlike <see cref="DebounceDispatcher"/>, this class uses <see cref="TimeProvider"/>
/// for testability, allowing time-dependent logic to be tested without real delays.
/// </summary>
public sealed class Debouncer : IDisposable
{
    private readonly int _milliseconds;
    private readonly TimeProvider _timeProvider;
    private readonly TaskScheduler? _scheduler;

    private bool _isDisposed;

    private CancellationTokenSource? _cts;

    /// <summary>
    /// Initializes a new instance of the <see cref="Debouncer"/> class.
    /// </summary>
    /// <param name="milliseconds">The debounce delay in milliseconds.</param>
    /// <param name="useSameContext">
    /// When <see langword="true"/> (default), the action runs on the captured <see cref="SynchronizationContext"/>
    /// (e.g. the UI thread) after the delay. Set to <see langword="false"/> to run the action on the default
    /// task scheduler instead.
    /// </param>
    /// <param name="timeProvider">
    /// An optional <see cref="TimeProvider"/> implementation used for timing. Defaults to the
    /// system time provider. Pass a fake or stub implementation in unit tests to control
    /// time progression deterministically.
    /// </param>
    public Debouncer(int milliseconds, bool useSameContext = true, TimeProvider? timeProvider = null)
    {
        _milliseconds = milliseconds;
        _timeProvider = timeProvider ?? TimeProvider.System;

        if (useSameContext)
        {
            // Throws InvalidOperationException when the constructing thread has no
            // SynchronizationContext. With the default value, this must be created on the UI
            // thread.
            _scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }
    }

    /// <summary>
    /// Queues <paramref name="action"/> for execution after the debounce delay elapses.
    /// Cancels any previously queued invocation, ensuring only the most recent call is run.
    /// </summary>
    /// <param name="action">The action to execute after the debounce delay.</param>
    public void Debounce(System.Action action)
    {
        // Unlike DebounceDispatcher, a call after Dispose throws ObjectDisposedException.
        ObjectDisposedException.ThrowIf(_isDisposed, this);

        var newCts = new CancellationTokenSource();
        // Swapping before cancelling means concurrent callers each cancel exactly the source they
        // replaced, and only the newest one survives.
        var oldCts = Interlocked.Exchange(ref _cts, newCts);
        CancelAndDisposeCts(oldCts);

        // The continuation always runs, even when the delay is cancelled. IsCompletedSuccessfully
        // is what stops a replaced call from acting.
        _ = Task.Delay(TimeSpan.FromMilliseconds(_milliseconds), _timeProvider, newCts.Token)
                .ContinueWith(t =>
                 {
                     // Exceptions thrown by the action stay in the discarded continuation task and
                     // never reach the caller.
                     if (t.IsCompletedSuccessfully) action();
                 },
                               CancellationToken.None,
                               TaskContinuationOptions.None,
                               _scheduler ?? TaskScheduler.Default);
    }

    /// <summary>
    /// Cancels any pending queued invocation without running it.
    /// </summary>
    public void Cancel()
    {
        // This does not check disposal. After Dispose it finds no source and returns.
        var oldCts = Interlocked.Exchange(ref _cts, null);
        CancelAndDisposeCts(oldCts);
    }

    private static void CancelAndDisposeCts(CancellationTokenSource? cts)
    {
        if (cts is null)
        {
            return;
        }

        cts.Cancel();
        cts.Dispose();
    }

    /// <inheritdoc />
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
        if (_isDisposed)
        {
            return;
        }

        _isDisposed = true;

        if (disposing)
        {
            CancelAndDisposeCts(_cts);
            _cts = null;
        }
    }
}
