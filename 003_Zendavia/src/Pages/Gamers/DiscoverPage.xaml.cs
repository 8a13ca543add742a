using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

/// <summary>
/// Games like the one whose id the route passes as GameId ("Discover more" on a game's details).
/// </summary>
public partial class DiscoverPage : CoreContentPage
{
    public DiscoverPage(DiscoverViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent so the XAML bindings resolve against this view model.
        BindingContext = viewModel;
    }
}
