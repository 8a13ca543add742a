/*
 * Tracks whether the app may go online by combining the platform's network-access state with a
 * user-set offline flag. Online means internet is present and offline mode is off.
 * ConnectionAcquired exposes a task that completes when online. Going offline swaps in a fresh
 * pending source, so later awaiters wait for the next reconnection. System changes, Refresh and
 * SetOfflineMode all go through EvaluateState, which logs and raises ConnectivityChanged.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Networking;

namespace Zendavia.Services;

public partial class ConnectivityService : IConnectivityService
{
    private readonly ILogger _logger;
    private readonly IConnectivity _connectivity;

    private bool _hasInternet;
    private bool _offlineMode;
    /// <summary>
    /// Asynchronous continuations keep awaiters from running inline inside EvaluateState or the
    /// platform event handler.
    /// </summary>
    private TaskCompletionSource _onlineTcs = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public ConnectivityService(ILogger<ConnectivityService> logger, IConnectivity connectivity)
    {
        _logger = logger;
        _connectivity = connectivity;

        // Initialize state
        _hasInternet = _connectivity.NetworkAccess == NetworkAccess.Internet;
        // Completes the first task at once when already online, so awaiting ConnectionAcquired at
        // startup does not block.
        if (IsOnline) _onlineTcs.TrySetResult();

        _connectivity.ConnectivityChanged += HandleConnectivityChanged;
    }

    public bool HasInternet => _hasInternet;
    public bool OfflineMode => _offlineMode;
    public bool IsOnline => _hasInternet && !_offlineMode;
    /// <summary>
    /// Read this property each time you need it. A task read while offline completes at the next
    /// switch to online. One read while online stays complete even after the connection drops.
    /// </summary>
    public Task ConnectionAcquired => _onlineTcs.Task;

    public event EventHandler<ZendaviaConnectivityChangedEventArgs>? ConnectivityChanged;
    public event EventHandler<ZendaviaConnectivityChangedEventArgs>? OfflineModeChanged;

    public void SetOfflineMode(bool enabled)
    {
        // Setting the same value raises no events.
        if (_offlineMode == enabled) return;

        _offlineMode = enabled;
        // Fires before EvaluateState, so its handlers see the new flags before ConnectionAcquired
        // has been updated.
        OfflineModeChanged?.Invoke(this, new ZendaviaConnectivityChangedEventArgs(IsOnline, HasInternet, OfflineMode));

        EvaluateState("OFFLINE_MODE_CHANGED");
    }

    /// <summary>
    /// Unlike the system handler, this always evaluates and raises ConnectivityChanged, even when
    /// nothing changed.
    /// </summary>
    public void Refresh()
    {
        _hasInternet = _connectivity.NetworkAccess == NetworkAccess.Internet;

        EvaluateState("MANUAL_REFRESH");
    }

    private void HandleConnectivityChanged(object? sender, ConnectivityChangedEventArgs e)
    {
        // Only NetworkAccess.Internet counts; any other access level is treated as no internet.
        var newHasInternet = e.NetworkAccess == NetworkAccess.Internet;

        if (_hasInternet == newHasInternet) return;

        _hasInternet = newHasInternet;

        EvaluateState("SYSTEM_CONNECTIVITY_CHANGED");
    }

    private void EvaluateState(string reason)
    {
        if (IsOnline)
        {
            if (!_onlineTcs.Task.IsCompleted)
                _onlineTcs.TrySetResult();

            LogConnectionChanged(_logger, "ONLINE", reason);
        }
        else
        {
            // Only a completed source is replaced, so repeated offline evaluations keep the
            // pending task that waiters already hold.
            if (_onlineTcs.Task.IsCompleted)
                _onlineTcs = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

            LogConnectionChanged(_logger, "OFFLINE", reason);
        }

        ConnectivityChanged?.Invoke(this, new ZendaviaConnectivityChangedEventArgs(IsOnline, HasInternet, OfflineMode));
    }

    [LoggerMessage(Level = LogLevel.Warning, Message = "Internet connection changed to '{state}' (Reason: {reason})")]
	private static partial void LogConnectionChanged(ILogger logger, string state, string reason);

    /// <summary>
    /// Detaches the platform handler when this instance is finalized.
    /// </summary>
    ~ConnectivityService() =>
        _connectivity.ConnectivityChanged -= HandleConnectivityChanged;
}

/// <summary>
/// Snapshot of the three flags at the moment the event is raised.
/// </summary>
public class ZendaviaConnectivityChangedEventArgs(bool isOnline, bool hasInternet, bool offlineMode) : EventArgs
{
    public bool IsOnline { get; } = isOnline;
    public bool HasInternet { get; } = hasInternet;
    public bool OfflineMode { get; } = offlineMode;
}
