/*
 * Builds the admin page's markup and uses the injected view model as the page's data-binding
 * source.
 */
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;
public partial class AdminKollectionGamesPage : Controls.Layout.CoreContentPage
{
    public AdminKollectionGamesPage(AdminKollectionGamesViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        
        BindingContext = viewModel;
    }
}
