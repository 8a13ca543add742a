/*
 * Embedded home page whose XAML bindings read from the injected home view model.
 */
using Zendavia.Clients;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Gamers;


namespace Zendavia.Pages.Gamers;

public partial class HomePageEmbedded : UserContentPage
{
    public HomePageEmbedded(HomeViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // Same instance the base constructor received.
        BindingContext = viewModel;
    }
}
