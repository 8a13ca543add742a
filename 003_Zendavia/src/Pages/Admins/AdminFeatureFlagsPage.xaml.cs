using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminFeatureFlagsPage : CoreContentPage
{
    public AdminFeatureFlagsPage(AdminFeatureFlagsViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // Every XAML binding, including each Switch's ancestor lookup, resolves against this view
        // model.
        BindingContext = viewModel;
    }
}
