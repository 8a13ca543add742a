/*
 * Shell view model for a game streaming web page. It keeps the streaming URL, notification counts
 * and an IsGaming flag that drives the fullscreen grid row values. NavigateToInitializationGame
 * finds the Play Now flyout item, points the URL at one game, selects that item and turns gaming
 * on. BackToLibrary undoes this: it pops to the root, selects the first flyout item, restores the
 * games list URL and clears IsGaming. The ProductId of the last started game is remembered, so
 * asking for the same game again while gaming does nothing.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.GeForceNOW;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.StateManagement;
using Zendavia.StateManagement;
using Zendavia.Stores;
using CommunityToolkit.Maui.Core.Extensions;
using Zendavia.Models;
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Shared.Enums;

namespace Zendavia.ShellViewModels.GeForceNOW
{
    public partial class GeForceNOWShellViewModel : ShellViewModelBase
    {
        #region Constructor

        public GeForceNOWShellViewModel(
            IGeForceNowLauncherService geForceLauncherService,
            [FromKeyedServices(LibraryType.GeForceNOW)] ILibraryStore libraryStore,
            INotificationService notificationService,
            IUserSession userSession,
            ShellInitializationContext ctx
        ) : base(ctx)
        {
            _geForceLauncherService = geForceLauncherService;
            _libraryStore = libraryStore;
            _notificationService = notificationService;
        }
        #endregion

        #region Methods

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            // Failures reading the counts are swallowed, leaving an empty NotificationCounts.
            try { NotificationCounts = _notificationService.NotificationCounts; } catch (Exception) { }
        }

        #endregion

        private readonly IGeForceNowLauncherService _geForceLauncherService;
        private readonly ILibraryStore _libraryStore;
        private readonly INotificationService _notificationService;
        /// <summary>
        /// Holds the ProductId of the last game started by NavigateToInitializationGame, not its
        /// InstallationId. BackToLibrary does not reset it, but clearing IsGaming is enough to stop
        /// the early return.
        /// </summary>
        private long InstallationId;
        /// <summary>
        /// The generated IsGaming property also raises change notifications for FullscreenRow and
        /// FullscreenRowSpan, because both are computed from it.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(FullscreenRow))]
        [NotifyPropertyChangedFor(nameof(FullscreenRowSpan))]
        private bool isGaming = false;
        [ObservableProperty]
        public partial string GeForceUrl { get; set; } = "https://play.geforcenow.com/games";
        [ObservableProperty]
        public partial NotificationCounts NotificationCounts { get; set; } = new();

        /// <summary>
        /// When gaming, the content starts at row 0 and spans 2 rows, covering both. Otherwise it
        /// sits in row 1 with a span of 1.
        /// </summary>
        public int FullscreenRow => IsGaming ? 0 : 1;
        public int FullscreenRowSpan => IsGaming ? 2 : 1;
        #region Commands
        public async Task NavigateToInitializationGame(InventoryGameSource source)
        {
            // The early return happens only when both checks hold. A different product, or the
            // same one after BackToLibrary, goes through.
            if (IsGaming && InstallationId == source.ProductId) return;
            // Finds the target flyout by its localized title, so the match depends on the current
            // resource string.
            var playNow = Current?.Items.Cast<FlyoutItem>().FirstOrDefault(item => item.Title == Strings.OrganizationPages_Home_PlayNow);
            if (playNow is null) return;
            InstallationId = source.ProductId;
            // The URL is built from source.InstallationId, while the repeat check above uses
            // ProductId.
            GeForceUrl = $"https://play.geforcenow.com/games?game-id={source.InstallationId}";
            await SelectFlyout(playNow);
            // Gaming mode turns on only after the flyout selection has completed.
            IsGaming = true;
        }
        [RelayCommand]
        public async Task Select(GeForceNOWGame game)
        {
            try
            {
                // Opens the game in the system browser rather than in the shell. An invalid URI or
                // a browser failure is swallowed.
                var url = new Uri($"https://play.geforcenow.com/games?game-id={game.ExternalId}");
                await Microsoft.Maui.ApplicationModel.Browser.Default.OpenAsync(url);
            }
            catch (Exception) { }
        }

        [RelayCommand]
        private async Task GoToGameDetailsPage(long id)
        {
            if (Current is null) return;

            // Selects the last flyout item and enters the fullscreen layout before navigating, so
            // the details page opens while that item is active.
            await SelectFlyout(Current.Items.Cast<FlyoutItem>().Last());
            IsGaming = true;

            await GoToPageAsync("GameDetailsPage", NavigationPageName.GameDetails, true, new Dictionary<string, object>() { { "GameId", id } });
        }

        [RelayCommand]
        private async Task BackToLibrary()
        {
            if (Current is null) return;

            // Pops to the root before switching to the first item. The URL and IsGaming are reset
            // last, which restores row 1 with a span of 1.
            await PopToRootAsync();
            await SelectFlyout(Current.Items.Cast<FlyoutItem>().First());

            GeForceUrl = "https://play.geforcenow.com/games";

            IsGaming = false;
        }

        [RelayCommand]
        private async Task GoToSettingsPage()
        {
            // Like the other shells, popups are closed after navigation, and an exception here is
            // not caught.
            await GoToPageAsync("AccountSettingsPage", NavigationPageName.Settings, true, new Dictionary<string, object>());

            ClosePopups();
        }

        [RelayCommand]
        private async Task GoToSkinsPage()
        {
            try
            {
                // Failures are swallowed, so the popups stay open if navigation throws.
                await GoToPageAsync("SkinsPage", NavigationPageName.Skins, true, new Dictionary<string, object>());

                ClosePopups();
            }
            catch (Exception) { }
        }
        #endregion
    
    }
}
