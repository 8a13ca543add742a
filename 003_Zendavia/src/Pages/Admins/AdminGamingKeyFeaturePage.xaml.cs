/*
 * Builds the page from its XAML, hands the view model to the base page and binds the view model as
 * the data context.
 */
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminGamingKeyFeaturePage
{

    public AdminGamingKeyFeaturePage(
        AdminGamingKeyFeatureViewModel viewModel)
        : base(viewModel)
    {
        this.InitializeComponent();
        this.BindingContext = viewModel;
    }
}
