/*
 * Page that passes its AISearchAllViewModel to the CoreContentPage base, builds its XAML content,
 * then binds to that same view model.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.Accounts;
using Zendavia.Models.Search.Gamers;
using Zendavia.Resources.Strings;
using Zendavia.ShellViewModels;
using Zendavia.ViewModels.Gamers;
using WinRT;

namespace Zendavia.Pages.Gamers;

[WinRTRuntimeClassName("Microsoft.UI.Xaml.Data.INotifyPropertyChanged")]
public partial class AISearchAllPage : CoreContentPage
{
    public AISearchAllPage(AISearchAllViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();

        // Set after InitializeComponent, so the bindings declared in XAML resolve against the view
        // model.
        BindingContext = viewModel;
    }
}
