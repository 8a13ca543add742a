using Zendavia.Controls.Layout;
using Zendavia.Pages;
using Zendavia.Pages.Abstractions;
using Zendavia.ViewModels.Ixtelin;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Ixtelin;

public partial class HomePage : CoreContentPage
{
    public HomePage(HomeViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();

        // The web view ignores this context; its IxtelinUrl comes from the enclosing Shell's
        // BindingContext.
        BindingContext = viewModel;
    }
}
