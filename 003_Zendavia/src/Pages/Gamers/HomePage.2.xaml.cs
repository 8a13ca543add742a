using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.ViewModels.Pages.Gamers;

using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
    public HomePage(HomeViewModel? viewModel = null)
    {
        InitializeComponent();
        // Set after InitializeComponent so XAML children inherit it; null leaves bindings empty.
        BindingContext = viewModel;
    }
}
