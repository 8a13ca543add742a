/*
 * Builds the organization home page from its XAML and makes the injected view model its data
 * source.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Organizations;

namespace Zendavia.Pages.Organizations;

public partial class OrganizationHomePage : UserContentPage
{
    public OrganizationHomePage(HomeViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // The view model passed to the base constructor also becomes the binding source for this
        // page's XAML bindings.
        BindingContext = viewModel;
    }
}
