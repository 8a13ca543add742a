/*
 * Adds navigation to view models by forwarding requests to the shell management service, passing
 * this view model's Identifier with each call. Forward navigation first sends a page-view
 * analytics message through the messenger and then routes. Back defaults to "..", and GoToHub
 * selects the home flyout item through the current shell's view model.
 */
using Zendavia.Analytics;
using Zendavia.InternalMessages.Analytics.Navigation;
using Zendavia.Mvvm;
using Zendavia.Services.StateManagement;
using Zendavia.Shells;
using Zendavia.ShellViewModels.Abstractions;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace Zendavia.ViewModels.Abstractions;

public partial class NavigationEnabledViewModelBase : ViewModelBase, INavigationOwner
{
    protected readonly IShellManagementService ShellManagementService;

    public NavigationEnabledViewModelBase(ViewModelDeps deps, IShellManagementService shellManagementService) : base(deps)
    {
        ShellManagementService = shellManagementService;
    }

    [RelayCommand] protected virtual async Task Back(string pages = "..")
    {
        // A null or empty command parameter falls back to "..", a single step back.
        if (string.IsNullOrEmpty(pages))
        {
            pages = "..";
        }

        await ((INavigationService)ShellManagementService).GoBackAsync(Identifier, pages);
    }

    protected async Task GoToPageAsync(string path, NavigationPageName pageName, bool animate,
                                       Dictionary<string, object> args, bool allowDuplicates = false,
                                       bool forceNew = false)
    {
        // The page view is sent before the short pause and the navigation, so it is recorded even
        // if navigation then fails.
        TrackNavigation(NavigationAnalyticsAction.PageViewed, pageName);
        await Task.Delay(50);
        await ((INavigationService)ShellManagementService).GoToPageAsync(Identifier, path, pageName, animate, args,
                                                                          allowDuplicates, forceNew);
    }

    protected async Task PopToRootAsync()
    {
        await ShellManagementService.PopToRootAsync(Identifier);
    }

    protected void TrackNavigation(NavigationAnalyticsAction action, NavigationPageName page)
    {
        Deps.Messenger.Send(new NavigationMessage {
            Action = action,
            PageName = page
        });
    }

    [RelayCommand]
    protected async Task GoToHub()
    {
        // Does nothing unless the current shell is a GamerAppShell and its binding context is a
        // ShellViewModelBase.
        if (Shell.Current?.BindingContext is ShellViewModelBase vm && Shell.Current is GamerAppShell shell)
        {
            await vm.SelectFlyout(shell.HomeFlyoutItem);
        }
    }
}
