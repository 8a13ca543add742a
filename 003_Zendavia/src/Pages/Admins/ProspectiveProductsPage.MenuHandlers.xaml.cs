namespace Zendavia.Pages.Admins;

using Zendavia.Api;
using Zendavia.Controls.Layout;
using Zendavia.Extensions;
using Zendavia.Utility;
using Zendavia.ViewModels.Admins;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;
using Refit;
using System.Runtime.InteropServices.WindowsRuntime;
using Util;
using Windows.UI.WebUI;
using WinRT;

/// <summary>
/// Represents an administrator page which displays and manages prospective products.
/// </summary>
[WinRT.GeneratedBindableCustomProperty]
public partial class ProspectiveProductsPage : CoreContentPage
{
    /// <summary>
    /// Handles the SelectClicked event of the ExternalProductMenuFlyout control.
    /// </summary>
    private void ExternalProductMenuFlyout_SelectClicked(object sender, EventArgs e)
    {
        ProspectiveProductsViewModel? viewModel = this.BindingContext<ProspectiveProductsViewModel>();
        if (viewModel is not null)
        {
            // Both select and deny close the prospective search the same way.
            viewModel.SearchingProspectives = false;
        }
    }

    /// <summary>
    /// Handles the DenyClicked event of the ExternalProductMenuFlyout control.
    /// </summary>
    private void ExternalProductMenuFlyout_DenyClicked(object sender, EventArgs e)
    {
        ProspectiveProductsViewModel? viewModel = this.BindingContext<ProspectiveProductsViewModel>();
        if (viewModel is not null)
        {
            viewModel.SearchingProspectives = false;
        }
    }

    /// <summary>
    /// Handles the Navigating event of the WebView control.
    /// </summary>
    private void WebView_Navigating(object sender, WebViewNavigatingEventArgs e)
    {
        if (e.Url is not null && e.Url.Contains("igdb.com/game") && e.Url.Contains("info"))
        {
            // Cancelling keeps the embedded page where it is, so picking an entry only records its
            // route instead of leaving the search results.
            e.Cancel = true;

            // The last non-empty path segment is taken as the route, so a trailing slash in the
            // URL does not produce an empty value.
            string route = e.Url.Split('/', StringSplitOptions.RemoveEmptyEntries).Last();
            // Removes any earlier copy of the route, with or without its trailing comma, then
            // appends it, so picking the same game twice leaves one entry at the end. For example,
            // "a,b" plus route "a" becomes ",b,a". If the entry text is null, the result is
            // ",route".
            this.ProspectiveParametersEntry.Text = this.ProspectiveParametersEntry.Text?.Replace($"{route},", "").Replace(route, "") + "," + route;
        }
    }

    /// <summary>
    /// Handles the TextChanged event of the RenameEntry control.
    /// </summary>
    private void RenameEntry_TextChanged(object sender, TextChangedEventArgs e)
    {
        ProspectiveProductsViewModel? viewModel = this.BindingContext<ProspectiveProductsViewModel>();
        if (viewModel?.ProspectiveExternalProviderProduct is not null)
        {
            // Game is assumed non-null whenever a prospective product is set; every edit to the
            // entry renames that game directly.
            viewModel.Game!.Name = this.RenameEntry.Text;
        }
    }

    /// <summary>
    /// Handles the SelectClicked event of the GameMenuFlyout control.
    /// </summary>
    private void GameMenuFlyout_SelectClicked(object sender, EventArgs e)
    {
        ProspectiveProductsViewModel? viewModel = this.BindingContext<ProspectiveProductsViewModel>();
        if (viewModel is not null)
        {
            // The returned task is discarded, so the handler does not wait for the toggle and its
            // exceptions are not observed here.
            _ = viewModel.ToggleSearchCommand.ExecuteAsync(null);
        }
    }

    /// <summary>
    /// Handles the DenyClicked event of the GameMenuFlyout control.
    /// </summary>
    private void GameMenuFlyout_DenyClicked(object sender, EventArgs e)
    {
        ProspectiveProductsViewModel? viewModel = this.BindingContext<ProspectiveProductsViewModel>();
        if (viewModel is not null)
        {
            _ = viewModel.ToggleSearchCommand.ExecuteAsync(null);
        }
    }
}
