using Microsoft.Maui.ApplicationModel;

namespace Zendavia.Utilities;

/// <summary>
/// Debounce utility that queues and delays function invocations. Ensures only one task is running at any time.
/// any queued Tasks are discarded when a new one is started.
/// </summary>
public class DebounceDispatcher
{
    private CancellationTokenSource? _cts;
    private Task?                    _currentTask;
    private bool                     _isDisposed;

    /// <summary>
    /// Debounce utility that queues and delays function invocations. Ensures only one task is running at any time.
    /// any queued Tasks are discarded when a new one is started.
    /// </summary>
    /// <param name="millisecondsDelay">the length of the delay, in milliseconds, starting upon the call of this method.</param>
    /// <param name="action">the action to run once the debounce delay ends.</param>
    /// <param name="runOnMainThread">whether or not the task will be started on the main thread when running.</param>
    public void Debounce(int millisecondsDelay, Func<Task> action, bool runOnMainThread = false)
    {
        if (_isDisposed)
        {
            return;
        }

        // Cancelling stops only a call that is still in its delay. An action that is already
        // running is not interrupted.
        Cancel();

        _cts = new CancellationTokenSource();
        CancellationToken token = _cts.Token;

        // Because the token is passed to Task.Run, a call cancelled before it starts ends as a
        // cancelled task, which FlushAsync tolerates.
        _currentTask = Task.Run(async () =>
        {
            // Exceptions from the action are swallowed, so failures never reach the caller or
            // FlushAsync.
            try
            {
                await Task.Delay(millisecondsDelay, token);
                token.ThrowIfCancellationRequested();

                // When already on the main thread, the action runs directly.
                if (runOnMainThread && !MainThread.IsMainThread)
                {
                    await MainThread.InvokeOnMainThreadAsync(async () => await action());
                    return;
                }

                await action();
            }
            catch (TaskCanceledException) { }
            catch (Exception) { }
        }, token);
    }

    /// <summary>
    /// Cancels all active queued <see cref="Task"/>s.
    /// </summary>
    public void Cancel()
    {
        if (_isDisposed)
        {
            return;
        }

        _cts?.Cancel();
        _cts?.Dispose();
        _cts = null;
    }

    /// <summary>
    /// Waits for any pending debounced action to complete.
    /// Useful for syncing in tests.
    /// </summary>
    public async Task FlushAsync()
    {
        // Waits only for the latest call. Earlier calls that were replaced are not awaited.
        if (_currentTask != null)
        {
            try { await _currentTask; }
            catch { }
        }
    }

    /// <summary>
    /// Cancels all active <see cref="Task"/>s, and prevents any new ones from being started.
    /// </summary>
    public void Dispose()
    {
        if (_isDisposed)
        {
            return;
        }

        Cancel();

        // After this, Debounce and Cancel return without doing anything.
        _isDisposed = true;
    }
}
