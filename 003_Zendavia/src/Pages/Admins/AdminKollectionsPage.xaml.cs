/*
 * Admin page that loads its XAML layout and binds it to the view model passed in through its
 * constructor.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminKollectionsPage : CoreContentPage
{
    public AdminKollectionsPage(AdminKollectionsViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();

        BindingContext = viewModel;
    }
}
