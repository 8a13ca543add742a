/*
 * Loads the home page's XAML layout and makes the injected view model the binding source for its
 * bindings.
 */
using Zendavia.Controls.Layout;
using Zendavia.Pages;
using Zendavia.ViewModels.XboxCloud;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.XboxCloud;

public partial class HomePage : CoreContentPage
{
    public HomePage(HomeViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();

        BindingContext = viewModel;
    }
}
