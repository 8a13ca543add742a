/*
 * Payment-method update popup built like the checkout popup. The view model's NavigateRequested
 * sets the URL of UpdatePaymentWebView, page script messages are handed to HandleCheckoutMessage,
 * and CloseRequested closes the popup.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Maui.Views;
using Zendavia.Controls;
using Zendavia.Controls.ZendaviaWebViewNS;
using Zendavia.Controls.Popups.Checkout;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Controls.Popups;

public partial class ZendaviaPlusUpdatePaymentMethodPopup : ZendaviaPopup<CheckoutResult>
{
    public ZendaviaPlusUpdatePaymentMethodPopup(ZendaviaPlusUpdatePaymentMethodPopupViewModel viewModel)
    {
        InitializeComponent();
        this.BindingContext = viewModel;

        this._viewModel = viewModel;

        _viewModel.NavigateRequested += OnNavigateRequested;
        _viewModel.CloseRequested += OnCloseRequested;
        UpdatePaymentWebView.MessageReceived += OnMessageReceived;
    }

    private readonly ZendaviaPlusUpdatePaymentMethodPopupViewModel  _viewModel;

    private void OnNavigateRequested(string url)
    {
        UpdatePaymentWebView.Source = new UrlWebViewSource { Url = url };
    }

    private void OnMessageReceived(object? sender, JavascriptMessageEventArgs e)
    {
        _viewModel.HandleCheckoutMessage(e.Payload);
    }

    /// <summary>
    /// This close request carries no CheckoutResult, so the popup always closes through the
    /// parameterless overload. Any close exception is dropped so it cannot escape the async void
    /// handler.
    /// </summary>
    private async void OnCloseRequested()
    {
        try
        {
            await base.CloseAsync();
        }
        catch
        {
            // Intentionally swallowed
        }
    }
}
