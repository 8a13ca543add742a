/*
 * Builds the organization library page from its XAML and binds it to the injected view model.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Organizations;

namespace Zendavia.Pages.Organizations;

public partial class OrganizationLibraryPage : UserContentPage
{
    public OrganizationLibraryPage(OrganizationLibraryViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent, so controls created from the XAML inherit this view model
        // as their binding source.
        BindingContext = viewModel;
    }
}
