/*
 * Notifications keyed by Guid, with counts and an update event; MarkNotificationsRead takes an
 * optional id list that defaults to null and returns a success flag.
 */
using Zendavia.Models;

namespace Zendavia.Services;

public interface INotificationService
{
    Task EnsureLoadedAsync();

    Task GetNotifications();

    Task<bool> MarkNotificationsRead(List<Guid> notificationIds = null);

    void Clear();

    IReadOnlyDictionary<Guid, Notification> Notifications { get; }

    NotificationCounts NotificationCounts { get; set; }

    event Action NotificationsUpdated;
}
