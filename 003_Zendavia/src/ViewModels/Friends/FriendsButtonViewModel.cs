/*
 * Drives the friends button, showing notification counts and opening the friends window. Counts
 * are copied from the notification service each time it raises NotificationsUpdated, and the
 * handler is removed on dispose. Open marks all unviewed notifications read, clears the friends
 * count on success, then opens the friends shell, unless the active profile changed during the
 * call.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.Shells.Friends;
using Zendavia.StateManagement;
using Zendavia.Windowing;
using System.Linq;
using System.Threading.Tasks;

namespace Zendavia.ViewModels.Friends;

public partial class FriendsButtonViewModel : ZendaviaViewModel, INavigationOwner
{
    readonly INotificationService _notificationService;
    readonly IShellManagementService _shellManagementService;
    readonly IUserSession _userSession;

    [ObservableProperty]
    public partial NotificationCounts NotificationCounts { get; set; } = new();

    public FriendsButtonViewModel(
        ViewModelDeps deps,
        INotificationService notificationService,
        IShellManagementService shellManagementService,
        IUserSession userSession) : base(deps)
    {
        _notificationService = notificationService;
        _shellManagementService = shellManagementService;
        _userSession = userSession;
        // Paired with the unsubscribe in Dispose; without it the service would keep this view
        // model alive and keep calling it.
        _notificationService.NotificationsUpdated += OnNotificationsUpdated;
    }

    void OnNotificationsUpdated()
    {
        NotificationCounts = _notificationService.NotificationCounts;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _notificationService.NotificationsUpdated -= OnNotificationsUpdated;
        }

        base.Dispose(disposing);
    }

    [RelayCommand]
    async Task Open()
    {
        // Captured before the await so the check after it can tell whether the user switched
        // profiles while the request was running.
        var profileId = _userSession.CurrentProfileId;
        System.Collections.Generic.List<System.Guid> notificationIds = _notificationService.Notifications.Values
            .Where(notification => !notification.Viewed)
            .Select(notification => notification.Id)
            .ToList();

        // With no unviewed notifications, the && skips the service call and the result is false.
        bool markOpenedNotificationsRead = notificationIds.Count > 0 &&
            await _notificationService.MarkNotificationsRead(notificationIds);

        // After a profile switch, the counts are left alone and the shell is not opened.
        if (_userSession.CurrentProfileId != profileId)
        {
            return;
        }

        if (markOpenedNotificationsRead)
        {
            _notificationService.NotificationCounts.FriendsCount = 0;
            // Only a member of the counts object changes, not the property itself, so the change
            // is announced here.
            OnPropertyChanged(nameof(NotificationCounts));
        }

        // Reached whether or not marking succeeded, so the window still opens when nothing was
        // unread or the request returned false.
        _shellManagementService.OpenShell<FriendsAppShell>(-2L, ZendaviaWindowType.Friends);
    }
}
