/*
 * Page that receives its view model, hands it to the base page constructor, builds the
 * XAML-declared layout, then makes the view model its binding context.
 */
namespace Zendavia.Pages.Admins;

using Controls;

using Zendavia.Controls.Layout;
using Zendavia.Models.Search;
using Zendavia.Resources.Strings;
using Zendavia.ViewModels.Admins;

using Microsoft.Maui.Controls.Shapes;

using Models.Admins;
using Models.Search;
using Models.Stores;

using SimpleToolkit.SimpleShell;


public partial class AdminSuggestedGamePage : CoreContentPage
{
    public AdminSuggestedGamePage(AdminSuggestedGameViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();

        // Bindings declared in the page's XAML resolve against this view model once it is set
        // here.
        BindingContext = viewModel;
    }
}
