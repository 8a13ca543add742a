/*
 * Page that loads its XAML and binds it to the injected view model.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class ZendaviaPlusPage : CoreContentPage
{
    public ZendaviaPlusPage(ZendaviaPlusViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
