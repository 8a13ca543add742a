/*
 * Builds the page's view model from an injected factory and binds it before loading the XAML;
 * ViewModel re-reads it typed, and FindResource looks up keyed resources.
 */
using Zendavia.CorePorts.Input;
using Zendavia.Models;
using Zendavia.Models.Admins.Requests;
using Zendavia.Models.Search.Gamers;
using Zendavia.Services;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Enums;
using Refit;

namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : CoreContentPage
{
    /// <summary>
    /// The cast throws if BindingContext is later replaced with another type.
    /// </summary>
    public new AdminProductBuildPageViewModel ViewModel => (AdminProductBuildPageViewModel)BindingContext;

    public AdminProductBuildPage(AdminProductBuildPageViewModelFactory adminProductBuildPageViewModelFactory)
    {
        // Set before InitializeComponent so XAML bindings find the view model when the markup
        // loads.
        BindingContext = adminProductBuildPageViewModelFactory.Create();

        InitializeComponent();
    }

    /// <summary>
    /// Checks page resources first, then the application's; returns null if neither has the key or
    /// no application exists.
    /// </summary>
    private object? FindResource(string key) =>
        Resources.TryGetValue(key, out var value)
            ? value
            : Application.Current?.Resources.TryGetValue(key, out value) == true ? value : null;
}
