/*
 * Management page: loads its XAML, then binds it to the view model also given to base.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class ZendaviaPlusManagementPage : CoreContentPage
{
    public ZendaviaPlusManagementPage(ZendaviaPlusManagementViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
