/*
 * Checkout popup whose web view is driven by its view model. NavigateRequested loads a URL into
 * CheckoutWebView, script messages from the page go to HandleCheckoutMessage as raw payloads, and
 * CloseRequested ends the popup.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Maui.Views;
using Zendavia.Controls;
using Zendavia.Controls.ZendaviaWebViewNS;
using Zendavia.Controls.Popups.Checkout;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Controls.Popups;

public partial class ZendaviaPlusPopup : ZendaviaPopup<CheckoutResult>
{
    public ZendaviaPlusPopup(ZendaviaPlusPopupViewModel viewModel)
    {
        InitializeComponent();
        this.BindingContext = viewModel;

        this._viewModel = viewModel;

        _viewModel.NavigateRequested += OnNavigateRequested;
        _viewModel.CloseRequested += OnCloseRequested;
        CheckoutWebView.MessageReceived += OnMessageReceived;
    }

    private readonly ZendaviaPlusPopupViewModel _viewModel;

    private void OnNavigateRequested(string url)
    {
        CheckoutWebView.Source = new UrlWebViewSource { Url = url };
    }

    private void OnMessageReceived(object? sender, JavascriptMessageEventArgs e)
    {
        _viewModel.HandleCheckoutMessage(e.Payload);
    }

    /// <summary>
    /// A non-null result closes with that CheckoutResult, and null closes with no result through
    /// the parameterless overload. Both paths go through ZendaviaPopup&lt;T&gt;, so a request that
    /// arrives once closing has begun returns without effect.
    /// </summary>
    private async void OnCloseRequested(CheckoutResult? result)
    {
        try
        {
            if (result != null)
            {
                await CloseAsync(result);
            }
            else
            {
                await base.CloseAsync();
            }
        }
        catch
        {
            // Intentionally swallowed
        }
    }
}
