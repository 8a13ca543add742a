/*
 * Drives a two-stage subscription popup: a product-info panel with a monthly or yearly choice,
 * then an embedded checkout view model that receives the chosen billing period. The checkout view
 * model's navigate and close events are re-raised through this class's own events, so the popup
 * host only needs to subscribe here. The two visibility flags are set as a pair, so one panel
 * shows at a time.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Popups.Checkout;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Shared.Domain.Enums.Commerce;
using Microsoft.Maui.Controls;

namespace Zendavia.ViewModels.Popups;

public partial class ZendaviaPlusPopupViewModel : ZendaviaViewModel
{
    private readonly CheckoutPopupViewModel _checkoutVm;

    public event Action<string>? NavigateRequested;
    public event Action<CheckoutResult?>? CloseRequested;

    [ObservableProperty] private bool monthlySelected = true;
    [ObservableProperty] private bool yearlySelected;

    [ObservableProperty] private bool isProductInfoVisible = true;
    [ObservableProperty] private bool isCheckoutVisible;

    public ZendaviaPlusPopupViewModel(
        ViewModelDeps deps,
        CheckoutPopupViewModel checkoutVm
    ) : base(deps)
    {
        _checkoutVm = checkoutVm;
        MonthlySelected = true;

        // The forwarding lambdas are attached once, in the constructor, and re-raise each checkout
        // event unchanged on this class.
        _checkoutVm.NavigateRequested += url => NavigateRequested?.Invoke(url);
        _checkoutVm.CloseRequested += result => CloseRequested?.Invoke(result);
    }

    [RelayCommand] private void MonthlySelect() { MonthlySelected = true; YearlySelected = false; }
    [RelayCommand] private void YearlySelect() { YearlySelected = true; MonthlySelected = false; }

    [RelayCommand]
    private void StartCheckout()
    {
        IsProductInfoVisible = false;
        IsCheckoutVisible = true;

        // Yearly is used whenever its flag is set, otherwise Monthly; the two select commands keep
        // the flags mutually exclusive.
        var period = YearlySelected ? BillingPeriod.Annual : BillingPeriod.Monthly;
        _checkoutVm.ApplyQueryAttributes(new Dictionary<string, object>
        {
            ["BillingPeriod"] = period
        });
    }

    [RelayCommand]
    private void BackToProductInfo()
    {
        IsCheckoutVisible = false;
        IsProductInfoVisible = true;
    }

    public void HandleCheckoutMessage(string message)
        => _checkoutVm.HandleCheckoutMessage(message);

    /// <summary>
    /// Closing with null signals a dismissal that produced no checkout result.
    /// </summary>
    [RelayCommand] private void Cancel() => CloseRequested?.Invoke(null);
}
