/*
 * Shell view model that holds the URL the shell binds to, resets popup state and routes to the
 * settings and skins pages through the base class's navigation helpers. InitializeAsync runs the
 * base setup first, then points the URL at the home address and takes the notification counts from
 * the injected service. The page commands close popups only after navigation finishes, and the
 * home command resets the URL and returns the navigation stack to its root.
 */
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Services;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Shells;

namespace Zendavia.ShellViewModels.AmazonLuna
{
    public partial class ShellViewModel : ShellViewModelBase
    {
        #region Constructor

        public ShellViewModel(
            INotificationService notificationService,
            ShellInitializationContext ctx
        ) : base(ctx)
        {
            _notificationService = notificationService;
        }
        #endregion

        #region Lifecycle
        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            // Any exception here is swallowed, so a failure leaves the rest of these properties at
            // their initializer values.
            try
            {
                LunaUrl = homeUrl;
                NotificationCounts = _notificationService.NotificationCounts;
            }
            catch (Exception) { }
        }
        #endregion

        /// <summary>
        /// Hides the profile popup and clears the search text; each page command calls this once
        /// its navigation has completed.
        /// </summary>
        public override void ClosePopups()
        {
            ProfileOpened = false;
            SearchParameters = "";
        }


        #region Fields and properties

        private readonly INotificationService _notificationService;
        public const string homeUrl = $"https://luna.amazon.com/";

        [ObservableProperty]
        public partial string LunaUrl { get; set; } = homeUrl;
        [ObservableProperty]
        public partial string SearchParameters { get; set; } = "";
        [ObservableProperty]
        public partial NotificationCounts NotificationCounts { get; set; } = new();
        #endregion

        #region Commands
        #region Navigation
        [RelayCommand]
        private async Task GoToSettingsPage()
        {
            // This call has no catch, so if navigation throws the popups stay open and the
            // exception reaches the caller.
            await GoToPageAsync("AccountSettingsPage", NavigationPageName.Settings, true, new Dictionary<string, object>());

            ClosePopups();
        }

        [RelayCommand]
        private async Task GoToSkinsPage()
        {
            // Unlike the settings command, failures here are swallowed and the popups are left as
            // they were.
            try
            {
                await GoToPageAsync("SkinsPage", NavigationPageName.Skins, true, new Dictionary<string, object>());

                ClosePopups();
            }
            catch (Exception) { }
        }

        [RelayCommand]
        private async Task GoToHomePage()
        {
            // Clearing the URL first makes the generated setter raise a change even when LunaUrl
            // already equals homeUrl, because it notifies only when the value differs.
            LunaUrl = string.Empty;
            LunaUrl = homeUrl;
            await PopToRootAsync();
        }
        #endregion
        #endregion
    }
}
