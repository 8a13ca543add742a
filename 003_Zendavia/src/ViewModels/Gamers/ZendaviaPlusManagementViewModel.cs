/*
 * Manages an existing subscription: it loads its status when the page initializes and offers two
 * popups, one for cancelling and one for updating the payment method. InitializeAsync asks the
 * subscription service for the status; a null result shows a toast with the failure string and a
 * 3000 argument, then navigates back. Each popup is built through the service provider so its
 * constructor dependencies are resolved, and is shown in the window tied to this view model's
 * Identifier. Only the cancel popup's result feeds back into state, through CanCancel, which
 * starts true.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Maui;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Controls.Popups;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.ViewModels.Gamers;

public partial class ZendaviaPlusManagementViewModel(
    ViewModelDeps deps,
    IShellManagementService shellManagementService,
    IServiceProvider serviceProvider,
    IZendaviaPlusService zendaviaPlusService,
    IToastService toastService,
    IZendaviaPopupPresenter popupPresenter
) : NavigationEnabledViewModelBase(deps, shellManagementService)
{
    private readonly IServiceProvider _serviceProvider = serviceProvider;
    private readonly IZendaviaPlusService _zendaviaPlusService = zendaviaPlusService;
    private readonly IToastService _toastService = toastService;
    private readonly IZendaviaPopupPresenter _popupPresenter = popupPresenter;

    [ObservableProperty]
    public ZendaviaSubscriptionStatusResponse? subscriptionStatus;

    [ObservableProperty]
    private bool canCancel = true;

    public override async Task InitializeAsync()
    {
        SubscriptionStatus = await _zendaviaPlusService.GetSubscriptionStatusAsync();

        // A null status ends initialization with the toast and a relative ".." navigation, leaving
        // SubscriptionStatus null.
        if (SubscriptionStatus is null)
        {
            await _toastService.ShowAsync(Strings.Common_Popup_ZendaviaPlus_FailedRetrieveSub, 3000);
            await Back("..");
        }
    }

    [RelayCommand]
    public async Task CancelPopup()
    {
        var popup = ActivatorUtilities.CreateInstance<ZendaviaPlusCancelationPopup>(_serviceProvider);

        var result = await _popupPresenter.ShowSingleAsync<bool>(popup, PopupHost.Window(Identifier), new PopupOptions { Shape = null });

        // A null wrapper leaves CanCancel unchanged; a popup result of true sets it to false, and
        // false sets it back to true.
        if (result is not null)
        {
            CanCancel = !result.Result;
        }
    }

    [RelayCommand]
    public async Task UpdatePaymentPopup()
    {
        var popup = ActivatorUtilities.CreateInstance<ZendaviaPlusUpdatePaymentMethodPopup>(_serviceProvider);

        // The string result is discarded, so nothing on this view model changes after the payment
        // popup closes.
        await _popupPresenter.ShowSingleAsync<string>(popup, PopupHost.Window(Identifier), new PopupOptions { Shape = null });
    }
}
