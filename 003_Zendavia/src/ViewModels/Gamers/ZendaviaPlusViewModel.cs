/*
 * Drives the subscription page. The constructor reads from the user session whether the user has
 * the subscription and whether the current family profile is the primary one. The checkout popup
 * opens either through a command or automatically during initialization when the AutoOpenCheckout
 * query parameter is set. When the popup returns a CheckoutResult with status Complete, the shell
 * navigates to the confirmation page; any other outcome stays here. A separate command navigates
 * to the management page, and both navigations pass the same flag arguments and an empty parameter
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Maui;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Controls.Popups;
using Zendavia.Controls.Popups.Checkout;
using Zendavia.Mvvm;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Domain.Enums;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty("AutoOpenCheckout", "AutoOpenCheckout")]
public partial class ZendaviaPlusViewModel : NavigationEnabledViewModelBase
{
    private readonly IShellManagementService _shellManagementService;
    protected readonly IServiceProvider _serviceProvider;
    private readonly IUserSession _userSession;
    private readonly IZendaviaPopupPresenter _popupPresenter;

    [ObservableProperty]
    private bool hasZendaviaPlus;

    [ObservableProperty]
    private bool isMainProfile;

    [ObservableProperty]
    private bool autoOpenCheckout;

    public ZendaviaPlusViewModel(
        ViewModelDeps deps,
        IShellManagementService shellManagementService,
        IUserSession userSession,
        IServiceProvider serviceProvider,
        IZendaviaPopupPresenter popupPresenter
    ) : base(deps, shellManagementService)
    {
        _shellManagementService = shellManagementService;
        _serviceProvider = serviceProvider;
        _userSession = userSession;
        _popupPresenter = popupPresenter;

        // Both values are read once at construction; nothing in this class refreshes them
        // afterwards.
        HasZendaviaPlus = _userSession.HasZendaviaPlus;
        // A null CurrentFamilyRole makes the lifted comparison null == Primary, which is false, so
        // IsMainProfile is false without a family role.
        IsMainProfile = _userSession.CurrentFamilyRole?.ProfileType == ProfileType.Primary;
    }
    public override async Task InitializeAsync()
    {
        if (AutoOpenCheckout)
        {
            // The flag is cleared before the popup opens, so calling InitializeAsync again on the
            // same instance would not reopen checkout.
            AutoOpenCheckout = false;
            await OpenCheckoutPopupAsync();
        }
    }

    [RelayCommand]
    private async Task ZendaviaPlusPopup() => await OpenCheckoutPopupAsync();

    private async Task OpenCheckoutPopupAsync()
    {
        var popup = ActivatorUtilities.CreateInstance<ZendaviaPlusPopup>(_serviceProvider);

        var result = await _popupPresenter.ShowSingleAsync<CheckoutResult>(popup, PopupHost.Window(Identifier), new PopupOptions { Shape = null });

        // The pattern fails for a null wrapper, a null result or any status other than Complete,
        // so only a completed checkout navigates.
        if (result?.Result is CheckoutResult { Status: CheckoutStatus.Complete })
            await _shellManagementService.GoToPageAsync(
                Identifier,
                "ZendaviaPlusConfirmationPage",
                NavigationPageName.ZendaviaPlusConfirmation,
                true,
                new Dictionary<string, object>(),
                false,
                false,
                false);
    }

    [RelayCommand]
    private async Task GoToManagement()
    {
        await _shellManagementService.GoToPageAsync(
            Identifier,
            "ZendaviaPlusManagementPage",
            NavigationPageName.ZendaviaPlusManagement,
            true,
            new Dictionary<string, object>(),
            false,
            false,
            false);
    }
}
