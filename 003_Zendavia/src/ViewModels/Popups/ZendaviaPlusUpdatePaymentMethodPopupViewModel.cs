/*
 * Popup logic for changing the stored payment method through a web page. When navigation passes
 * query attributes, it asks the routes service for the update URL and raises NavigateRequested so
 * the host can load it. Every message coming back from that page closes the popup and shows a
 * three-second toast: the success text only for the exact string "payment-updated", the failure
 * text for anything else.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.Resources.Strings;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;

namespace Zendavia.ViewModels.Popups;

public partial class ZendaviaPlusUpdatePaymentMethodPopupViewModel : ZendaviaViewModel, IQueryAttributable
{
    public event Action<string>? NavigateRequested;
    public event Action? CloseRequested;

    private readonly IToastService _toastService;
    private readonly IZendaviaWebAppRoutesService _zendaviaWebAppRoutesService;

    public ZendaviaPlusUpdatePaymentMethodPopupViewModel(
        ViewModelDeps deps,
        IToastService toastService,
        IZendaviaWebAppRoutesService zendaviaWebAppRoutesService) : base(deps)
    {
        _toastService = toastService;
        _zendaviaWebAppRoutesService = zendaviaWebAppRoutesService;
    }

    /// <summary>
    /// The query contents are ignored; any call loads the update page again.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        InitializeCheckout();
    }

    [RelayCommand]
    private void Cancel()
    {
        CloseRequested?.Invoke();
    }

    private void InitializeCheckout()
    {
        var url = _zendaviaWebAppRoutesService.GetPlusUpdatePaymentUrl();
        NavigateRequested?.Invoke(url);
    }

    public void HandleCheckoutMessage(string message)
    {
        if (message == "payment-updated")
        {
            CloseRequested?.Invoke();
            // The toast task is discarded, so the handler returns without waiting for the toast to
            // finish.
            _ = _toastService.ShowAsync(Strings.Common_Popup_ZendaviaPlus_UpdatePaySuccess, 3000);
        }
        else
        {
            CloseRequested?.Invoke();
            _ = _toastService.ShowAsync(Strings.Common_Popup_ZendaviaPlus_UpdatePayFailure, 3000);
        }
    }
}
