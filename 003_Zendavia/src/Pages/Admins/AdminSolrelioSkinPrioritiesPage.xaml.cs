/*
 * Page code-behind that passes its injected view model to the base page, loads the XAML layout,
 * then binds to that view model.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminSolrelioSkinPrioritiesPage : CoreContentPage
{
    public AdminSolrelioSkinPrioritiesPage(AdminSolrelioSkinPrioritiesViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
