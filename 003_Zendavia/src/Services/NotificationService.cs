using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Contracts.Notifications;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NotificationsApiClient = Zendavia.ApiClients.V2.INotificationsApiClient;

namespace Zendavia.Services;

/// <summary>
/// Holds the selected profile's notifications, fetched on the first <see cref="EnsureLoadedAsync"/>
/// call and on each <see cref="GetNotifications"/>. Unread notifications sent by another profile
/// count as friend notifications, the others as account notifications.
/// </summary>
public class NotificationService : ZendaviaServiceBase, INotificationService, ISessionService
{
    private readonly NotificationsApiClient _notificationsApiClient;
    private readonly IMapper _mapper;
    private Dictionary<Guid, Notification> _notifications = new();
    private Lazy<Task> _loadTask;

    // Kept when a profile switch starts, restored if the switch is cancelled.
    private Dictionary<Guid, Notification>? _kept;

    public NotificationService(
        ILogger<NotificationService> logger,
        IMapper mapper,
        NotificationsApiClient notificationsApiClient)
        : base(logger)
    {
        _mapper = mapper;
        _notificationsApiClient = notificationsApiClient;
        _loadTask = new Lazy<Task>(GetNotifications);
    }

    public IReadOnlyDictionary<Guid, Notification> Notifications => new ReadOnlyDictionary<Guid, Notification>(_notifications);

    public NotificationCounts NotificationCounts { get; set; } = new();

    public event Action? NotificationsUpdated;

    public Task EnsureLoadedAsync() => _loadTask.Value;

    /// <summary>
    /// Replaces the held set with the server's; a failed call keeps what is held.
    /// </summary>
    public async Task GetNotifications()
    {
        var response = await _notificationsApiClient.GetNotifications();
        if (!response.IsSuccessful || response.Content == null)
        {
            _logger.LogWarning("Notifications fetch failed: {StatusCode}", (int?)response.StatusCode);
            // The next EnsureLoadedAsync tries again.
            _loadTask = new Lazy<Task>(GetNotifications);
            return;
        }

        _notifications = response.Content
            .Select(dto => _mapper.Map<Notification>(dto))
            .ToDictionary(notification => notification.Id);

        Recount();
    }

    /// <summary>
    /// A null or empty list marks every held notification read, as the server does.
    /// </summary>
    public async Task<bool> MarkNotificationsRead(List<Guid>? notificationIds = null)
    {
        var response = await _notificationsApiClient.MarkNotificationsRead(new MarkNotificationsReadRequest(notificationIds));
        if (!response.IsSuccessStatusCode)
        {
            _logger.LogWarning("Marking notifications read failed: {StatusCode}", (int)response.StatusCode);
            return false;
        }

        var all = notificationIds is null || notificationIds.Count == 0;
        foreach (var notification in _notifications.Values)
        {
            if (all || notificationIds!.Contains(notification.Id))
                notification.Viewed = true;
        }

        Recount();
        return true;
    }

    /// <summary>
    /// Forgets every notification, as on logout; the next EnsureLoadedAsync fetches again.
    /// </summary>
    public void Clear()
    {
        _notifications = new();
        _loadTask = new Lazy<Task>(GetNotifications);
        Recount();
    }

    public Task ResetForLogout()
    {
        _kept = null;
        Clear();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The new profile starts with no notifications; the previous profile's are kept until the
    /// switch ends or is cancelled.
    /// </summary>
    public Task ResetForProfileSwitch()
    {
        _kept = _notifications;
        Clear();
        return Task.CompletedTask;
    }

    public void EndProfileSwitch() => _kept = null;

    public Task CancelProfileSwitch()
    {
        if (_kept is { } kept)
        {
            _kept = null;
            _notifications = kept;
            _loadTask = new Lazy<Task>(() => Task.CompletedTask);
            Recount();
        }

        return Task.CompletedTask;
    }

    private void Recount()
    {
        var unread = _notifications.Values.Where(notification => !notification.Viewed).ToList();
        NotificationCounts.FriendsCount = unread.Count(notification => notification.SourceProfileId is not null);
        NotificationCounts.AccountCount = unread.Count(notification => notification.SourceProfileId is null);
        NotificationsUpdated?.Invoke();
    }
}
