using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
    public AdminVersioningPage(AdminVersioningViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // Bindings declared in the loaded XAML resolve against this view model.
        BindingContext = viewModel;
    }
}
