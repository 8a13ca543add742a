using Zendavia.Pages.Abstractions;
using Zendavia.ViewModels;

namespace Zendavia.Pages;

/// <summary>
/// First page of the start shell: its view model checks for updates and then moves on to sign-in.
/// </summary>
public partial class BootstrapPage : PageBase
{
    public BootstrapPage(BootstrapViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent so the XAML bindings resolve against this view model.
        BindingContext = viewModel;
    }
}
