/*
 * Shell view model for the friends area. On initialization it reads the current account role from
 * the user session into ActiveRole for binding. Its one command opens a profile page for a given
 * id. It has no popup state to reset.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Services;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Shells;
using Zendavia.StateManagement;

namespace Zendavia.ShellViewModels.Friends
{
    public partial class FriendsShellViewModel : ShellViewModelBase
    {
        #region Constructor

        public FriendsShellViewModel(
            IUserSession userSession,
            ShellInitializationContext ctx
        ) : base(ctx)
        {
            _userSession = userSession;
        }

        #endregion

        #region Lifecycle
        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            // If the session throws, the exception is swallowed and ActiveRole keeps its default
            // value.
            try
            {
                ActiveRole = _userSession.CurrentAccountRole;
            }
            catch (Exception) { }
        }
        #endregion

        private readonly IUserSession _userSession;
        [ObservableProperty]
        public partial AccountRole ActiveRole { get; set; }

        #region Commands

        /// <summary>
        /// This goes straight to the shell management service with this shell's Identifier, not
        /// through the base helper, and it closes no popups afterwards.
        /// </summary>
        [RelayCommand]
        private async Task GoToProfilePage(Guid id)
        {
            // The id is the user's profile id, which the profile page loads and sends requests to.
            await _shellManagementService.GoToPageAsync(Identifier, "ProfilePage", NavigationPageName.UserProfile, true, new Dictionary<string, object>() { { "TargetProfileId", id } });
        }
        #endregion

        /// <summary>
        /// Left empty because this shell keeps no popup state.
        /// </summary>
        public override void ClosePopups() { }


    }
}
