/*
 * Drives the gamer icon dropdown menu. Most commands move the current window to a page, or open a
 * window or popup, and then hide the menu by toggling its visibility. The constructor resolves its
 * services from the provider and subscribes to session, connectivity and notification events.
 * Dispose removes those subscriptions. Several commands do nothing while an authenticated user has
 * not yet selected an account type.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Controls.Popups;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.Shells.Friends;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Windowing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using Zendavia.Data.Constants;

namespace Zendavia.ViewModels.Icons
{
    public partial class GamerIconDropdownViewModel : BaseIconDropdownViewModel
    {
        readonly IAlertService _alertService;
        readonly IBugReportingService _bugReportingService;
        readonly ILogger<GamerIconDropdownViewModel> _logger;
        readonly IShellManagementService _shellManagementService;
        readonly IUserSession _userSession;
        readonly IConnectivityService _connectivityService;
        readonly IPageInformationService _pageInformationService;
        readonly INotificationService _notificationService;
        readonly IZendaviaPlusGuard _zendaviaPlusGuard;

        /// <summary>
        /// True only when the session reports exactly one profile; zero or two or more give false.
        /// </summary>
        [ObservableProperty]
        bool hasOnlyOneProfile;

        /// <summary>
        /// Copied from the session once in the constructor; nothing in this class refreshes it
        /// later.
        /// </summary>
        [ObservableProperty]
        public bool zendaviaPlusFlag;

        /// <summary>
        /// Setting the count also raises change notification for HasFriendNotifications, so
        /// bindings to that derived flag stay in step.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasFriendNotifications))]
        int friendNotificationCount;

        /// <summary>
        /// Not read from the connectivity service at construction; it starts false and changes only
        /// when OfflineModeChanged fires.
        /// </summary>
        [ObservableProperty]
        bool offlineMode;

        [ObservableProperty]
        bool isDebug;

        public GamerIconDropdownViewModel(ViewModelDeps deps, IFamilyProfileService familyProfileService, IServiceProvider serviceProvider, IToastService toastService)
           : base(deps, serviceProvider)
        {
            // GetRequiredService throws if a service is not registered, so a missing registration
            // fails when the menu is created.
            _alertService = serviceProvider.GetRequiredService<IAlertService>();
            _bugReportingService = serviceProvider.GetRequiredService<IBugReportingService>();
            _logger = serviceProvider.GetRequiredService<ILogger<GamerIconDropdownViewModel>>();
            _shellManagementService = serviceProvider.GetRequiredService<IShellManagementService>();
            _userSession = serviceProvider.GetRequiredService<IUserSession>();
            _connectivityService = serviceProvider.GetRequiredService<IConnectivityService>();
            _pageInformationService = serviceProvider.GetRequiredService<IPageInformationService>();
            _notificationService = serviceProvider.GetRequiredService<INotificationService>();
            _zendaviaPlusGuard = serviceProvider.GetRequiredService<IZendaviaPlusGuard>();

            // Each subscription made here is undone in Dispose.
            _connectivityService.OfflineModeChanged += ConnectivityService_OfflineModeChanged;

            HasOnlyOneProfile = _userSession.NumberOfProfiles == 1;
            _userSession.ProfileCountChanged += OnProfileCountChanged;
            _notificationService.NotificationsUpdated += UpdateFriendNotificationCount;
            // Seeded now too: NotificationsUpdated reports only changes after this menu was made.
            UpdateFriendNotificationCount();
            // Set after the subscriptions, so it is the value at construction time only.
            ZendaviaPlusFlag = _userSession.ZendaviaPlusFlag;
            _toastService = toastService;
            _familyProfileService = familyProfileService;
        }

        public bool HasFriendNotifications => FriendNotificationCount > 0;
        
        void UpdateFriendNotificationCount()
        {
            FriendNotificationCount = _notificationService.NotificationCounts.FriendsCount;
        }

        /// <summary>
        /// Receives the new profile count from the session event; for example, a count of 2 clears
        /// HasOnlyOneProfile.
        /// </summary>
        void OnProfileCountChanged(int count)
        {
            HasOnlyOneProfile = count == 1;
        }

        public override void ToggleVisibility()
        {
            base.ToggleVisibility();
        }

        readonly IToastService _toastService;
        readonly IFamilyProfileService _familyProfileService;

        [RelayCommand]
        async Task NavigateToSettingsPage()
        {
            await _navigation.GoToPageAsync(
                WindowIdentifier,
                "AccountSettingsPage",
                NavigationPageName.Settings,
                true,
                new(),
                false,
                true);

            // The menu is hidden only after the navigation task completes; if navigation throws,
            // the menu stays open.
            ToggleVisibility();
        }

        [RelayCommand]
        async Task NavigateToSkinsPage()
        {
            await _navigation.GoToPageAsync(
                WindowIdentifier,
                "SkinsPage",
                NavigationPageName.Skins,
                true,
                new Dictionary<string, object>());

            ToggleVisibility();
        }

        [RelayCommand]
        async Task NavigateToBookmarksPage()
        {
            // Only an authenticated user without a selected account type is stopped here, and the
            // menu stays open. Unauthenticated users pass through.
            if (!_userSession.IsAccountTypeSelected && _userSession.IsAuthenticated)
            {
                return;
            }

            // Marks the view busy before navigating; this command does not reset the flag.
            SetIsBusy(true);

            await _navigation.GoToPageAsync(
                WindowIdentifier,
                "BookmarkPage",
                NavigationPageName.Bookmarks,
                true,
                new(),
                false,
                true);


            ToggleVisibility();
        }

        [RelayCommand]
        async Task NavigateToProfileSelectionPage()
        {
            if (!_userSession.IsAccountTypeSelected && _userSession.IsAuthenticated)
            {
                return;
            }

            // When Plus access is refused, the user is sent to the Plus page instead of the family
            // profiles page.
            if (!await _zendaviaPlusGuard.TryAccessAsync())
            {
                await _navigation.GoToPageAsync(
                    WindowIdentifier,
                    "ZendaviaPlusPage",
                    NavigationPageName.ZendaviaPlus,
                    true,
                    new Dictionary<string, object>());
            }
            else
            {
                await _navigation.GoToPageAsync(
                    WindowIdentifier,
                    "FamilyProfilePage",
                    NavigationPageName.FamilyProfiles,
                    true,
                    new(),
                    false,
                    true);
            }

            ToggleVisibility();
        }

        [RelayCommand]
        async Task NavigateToFriendsPage()
        {
            if (!_userSession.IsAccountTypeSelected && _userSession.IsAuthenticated)
                return;

            // Unlike the other commands, this one hides the menu first and waits 200 ms before
            // opening the Friends window.
            ToggleVisibility();
            await System.Threading.Tasks.Task.Delay(200);

            _shellManagementService.OpenShell<FriendsAppShell>(WindowIdentifiers.Friends, ZendaviaWindowType.Friends);
            // Runs after the Friends window is opened, so the window opens even if marking fails.
            await MarkNotificationsReadAsync();
        }

        async Task MarkNotificationsReadAsync()
        {
            // Collects every notification not yet viewed, of any kind, because the query does not
            // filter by type. ToList takes a snapshot before the awaited call.
            var unreadIds = _notificationService.Notifications.Values
                .Where(n => !n.Viewed)
                .Select(n => n.Id)
                .ToList();

            // Skips the service call when nothing is unread.
            if (unreadIds.Count > 0)
                await _notificationService.MarkNotificationsRead(unreadIds);
        }

        [RelayCommand]
        async Task NavigateToTransferPage()
        {
            await _navigation.GoToPageAsync(
                WindowIdentifier,
                "TransferPage",
                NavigationPageName.Downloads,
                true,
                new Dictionary<string, object>());

            ToggleVisibility();
        }

        [RelayCommand]
        async Task NavigateToProfilePage()
        {
            // Without a current account role, no navigation happens, but the menu is still hidden.
            if (_userSession.CurrentAccountRole is not null)
            {
                await _navigation.GoToPageAsync(WindowIdentifier, "ProfilePage", NavigationPageName.UserProfile, true,
                    new()
                    {
                        { "TargetAccountRoleId", _userSession.CurrentAccountRole.Id },
                        { "TargetProfileId", _userSession.ProfileId }
                    },
                    false,
                    true);
            }

            ToggleVisibility();
        }
        
        [RelayCommand]
        async Task GoToLocalGames()
        {
            await _navigation.GoToPageAsync(
                WindowIdentifier,
                "LocalLibraryPage",
                NavigationPageName.LocalGames,
                true,
                new Dictionary<string, object>());

            ToggleVisibility();
        }

        [RelayCommand]
        async Task ZendaviaPlusPopup()
        {
            await _navigation.GoToPageAsync(
                WindowIdentifier,
                "ZendaviaPlusPage",
                NavigationPageName.ZendaviaPlus,
                true,
                new Dictionary<string, object>());

            ToggleVisibility();
        }

        [RelayCommand]
        async Task ShowBugReportPopup()
        {
            // ActivatorUtilities fills the popup's constructor arguments from the service
            // provider.
            var bugReportPopup = ActivatorUtilities.CreateInstance<BugReportPopup>(_serviceProvider);

            // The menu is hidden once the popup returns, whatever the user chose.
            var result = await _popupPresenter.ShowSingleAsync<string>(bugReportPopup, Zendavia.Services.Popups.PopupHost.Active, new() { Shape = null});
            ToggleVisibility();

            // A null or empty result, as when the popup closes without text, submits nothing and
            // shows no alert. The thank-you alert follows the report, so it is skipped if
            // HandleBugReport throws.
            if (!string.IsNullOrEmpty(result.Result))
            {
                await _bugReportingService.HandleBugReport(result.Result);
                await _alertService.ShowThankYouAlertAsync(Strings.Common_Popup_BugReportSubmitted);
            }
        }


        [RelayCommand]
        void ToggleOfflineMode()
        {
            // Flips the service's current mode. The OfflineMode property here updates later,
            // through the OfflineModeChanged handler.
            _connectivityService.SetOfflineMode(!_connectivityService.OfflineMode);
        }

        void ConnectivityService_OfflineModeChanged(object sender, ZendaviaConnectivityChangedEventArgs e)
        {
            // The property is set on the main thread, so bound UI updates there whatever thread
            // raises the event.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                OfflineMode = e.OfflineMode;
            });
        }


        /// <summary>
        /// Detaching the handlers stops the longer-lived services from holding this view model and
        /// calling into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _connectivityService.OfflineModeChanged -= ConnectivityService_OfflineModeChanged;
                _userSession.ProfileCountChanged -= OnProfileCountChanged;
                _notificationService.NotificationsUpdated -= UpdateFriendNotificationCount;
            }

            base.Dispose(disposing);
        }


        [RelayCommand]
        async Task ViewPageInformation()
        {
            // The menu is hidden after the page-information request completes.
            await _pageInformationService.RequestShowCurrentAsync(WindowIdentifier, true);

            ToggleVisibility();
        }
    }
}
