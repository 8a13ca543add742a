/*
 * Backs a dropdown menu whose commands go to the role choice or bootstrap page, show a support
 * popup, or ask for sign-out through the messenger. The constructor gets every collaborator from
 * the service provider, so each one must be registered or construction throws. Each command ends
 * by raising VisibilityToggled, and subscribers decide how the dropdown shows or hides.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Analytics;
using Zendavia.Controls.Popups;
using Zendavia.Enums.Users;
using Zendavia.InternalMessages.StateMessages;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.StateManagement;
using Microsoft.Extensions.DependencyInjection;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.ViewModels.Icons;

public partial class BaseIconDropdownViewModel : ZendaviaViewModel
{
    private readonly IUpdateService _updateService;
    private readonly IUserSession _userSession;
    protected readonly IServiceProvider _serviceProvider;
    protected readonly IZendaviaPopupPresenter _popupPresenter;

    protected readonly INavigationService _navigation;
    /// <summary>
    /// Stays -1 until a caller assigns it, and both navigation commands pass it to GoToPageAsync as
    /// the target window.
    /// </summary>
    public long WindowIdentifier { get; set; } = -1;

    [ObservableProperty]
    private Models.AccountRole activeRole;

    public BaseIconDropdownViewModel(ViewModelDeps deps, IServiceProvider serviceProvider) : base(deps)
    {
        _serviceProvider = serviceProvider;
        _updateService = serviceProvider.GetRequiredService<IUpdateService>();
        _userSession = serviceProvider.GetRequiredService<IUserSession>();
        _popupPresenter = serviceProvider.GetRequiredService<IZendaviaPopupPresenter>();
        _navigation = serviceProvider.GetRequiredService<INavigationService>();

        // Read only once, here. Nothing in this class refreshes it if the session's role changes
        // later.
        ActiveRole = _userSession.CurrentAccountRole;
    }

    public event EventHandler? VisibilityToggled;

    /// <summary>
    /// Virtual so derived dropdowns can change what a toggle does. Here it only raises the event.
    /// </summary>
    public virtual void ToggleVisibility()
    {
        VisibilityToggled?.Invoke(this, new EventArgs());
    }

    [RelayCommand]
    private async Task NavigateToRoleSelectPage()
    {
        // The toggle runs only after navigation completes, so a navigation that throws leaves the
        // dropdown untoggled.
        await _navigation.GoToPageAsync(WindowIdentifier, "RoleChoicePage", NavigationPageName.RoleChoice, true, new Dictionary<string, object>(), false, false, false);
        ToggleVisibility();
    }

    [RelayCommand]
    private async Task NavigateToBootstrapPage()
    {
        await _navigation.GoToPageAsync(WindowIdentifier, "BootstrapPage", NavigationPageName.Untracked, true, new Dictionary<string, object>(), false, true, false);
        ToggleVisibility();
    }

    [RelayCommand]
    public async Task Support()
    {
        // Any exception from creating or showing the popup is caught and ignored, which also skips
        // ToggleVisibility.
        try
        {
            // ActivatorUtilities passes the current version explicitly and takes the popup's other
            // constructor arguments from the container.
            var settingsSupportPopup = ActivatorUtilities.CreateInstance<SettingsInfoPopup>(_serviceProvider, _updateService.CurrentVersion);

            await _popupPresenter.ShowSingleAsync(settingsSupportPopup, PopupHost.Active, new CommunityToolkit.Maui.PopupOptions
            {
                Shape = null
            });
            ToggleVisibility();
        }
        catch (Exception)
        {
        }
    }

    [RelayCommand]
    private void SignOut()
    {
        // Sign-out is requested by a message carrying the user-initiated reason, not by a direct
        // call on the session.
        Deps.Messenger.Send(new ShouldLogoutMessage(SessionEndReason.UserInitiated));
        ToggleVisibility();
    }

    public void SetIsBusy(bool value)
    {
        // The busy flag is not stored here. It is only sent out, for message recipients to apply.
        Deps.Messenger.Send(new SetShellViewModelsBusyMessage(value));
    }
}
