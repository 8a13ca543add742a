/*
 * Connectivity state from internet availability and an offline mode switch, with an awaitable
 * ConnectionAcquired task and an event for each kind of change.
 */
namespace Zendavia.Services;

public interface IConnectivityService
{
    bool HasInternet { get; }

    bool OfflineMode { get; }

    bool IsOnline { get; }

    Task ConnectionAcquired { get; }

    void SetOfflineMode(bool enabled);

    void Refresh();

    event EventHandler<ZendaviaConnectivityChangedEventArgs> ConnectivityChanged;

    event EventHandler<ZendaviaConnectivityChangedEventArgs> OfflineModeChanged;
}
