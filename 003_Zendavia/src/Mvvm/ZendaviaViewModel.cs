/*
 * Base types for the presentation layer. ZendaviaViewModel keeps the shared ViewModelDeps, gets a
 * logger named for its concrete type, and unregisters itself from the messenger on dispose.
 * BusyClaim sets a busy flag when constructed, clears it once on dispose, and logs a warning if it
 * is still held after the timeout.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Logging;

namespace Zendavia.Mvvm;

internal sealed class BusyClaim : IDisposable
{
    private readonly Action<bool> _setBusy;
    private readonly CancellationTokenSource _watchdog = new();
    private int _disposed;

    internal BusyClaim(
        string key,
        Action<bool> setBusy,
        Microsoft.Extensions.Logging.ILogger logger,
        TimeProvider timeProvider,
        TimeSpan timeout)
    {
        _setBusy = setBusy;

        _setBusy(true);

        // The continuation runs only if the delay ends normally; cancelling the token on dispose
        // makes it skip, so only an unreleased claim logs.
        _ = Task.Delay(timeout, timeProvider, _watchdog.Token).ContinueWith(_ =>
        {
            logger.LogWarning(
                "Busy claim '{Key}' held longer than {Timeout}s, potentially leaked",
                key,
                timeout.TotalSeconds);
        }, CancellationToken.None, TaskContinuationOptions.NotOnFaulted |
            TaskContinuationOptions.NotOnCanceled |
            TaskContinuationOptions.ExecuteSynchronously,
           TaskScheduler.Default);
    }

    public void Dispose()
    {
        // Atomic exchange makes Dispose run once even when called from several threads, so the
        // flag is cleared only once.
        if (Interlocked.Exchange(ref _disposed, 1) != 0)
        {
            return;
        }

        // Stop the clock first: the watchdog must never fire for a release that already happened.
        _watchdog.Cancel();
        _watchdog.Dispose();

        _setBusy(false);
    }
}

public abstract class ZendaviaPresentationObject : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
{
    protected ZendaviaPresentationObject()
    {
    }
}

public abstract class ZendaviaViewModel : CommunityToolkit.Mvvm.ComponentModel.ObservableObject, IDisposable
{
    protected Microsoft.Extensions.Logging.ILogger Logger { get; }

    protected ViewModelDeps Deps { get; }

    protected ZendaviaViewModel(ViewModelDeps deps)
    {
        Deps = deps;
        Logger = deps.LoggerFactory.CreateLogger(GetType());
    }

    protected bool IsDisposed => _disposed;

    private bool _disposed;

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        // The flag is set before Dispose(true), so IsDisposed already reads true inside overrides
        // and a repeated call returns early.
        _disposed = true;

        Dispose(true);
        
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Removes all messenger registrations for this instance; overrides that skip the base
            // call keep them.
            Deps.Messenger.UnregisterAll(this);
        }
    }
}
