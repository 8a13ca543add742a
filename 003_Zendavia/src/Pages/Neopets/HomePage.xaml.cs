/*
 * Builds the page from its XAML and binds it to the injected home view model.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Neopets;

namespace Zendavia.Pages.Neopets;

public partial class HomePage : Zendavia.Controls.Layout.CoreContentPage
{
	public HomePage(HomeViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        // The base constructor gets the same view model; here it becomes the data source for the
        // bindings.
        BindingContext = viewModel;
    }
}
