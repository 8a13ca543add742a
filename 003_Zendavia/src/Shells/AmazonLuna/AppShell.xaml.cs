/*
 * Builds the XAML shell page, passes the view model and context to the base shell, then makes the
 * view model its binding source.
 */
using Zendavia.Shells.Abstractions;
using Zendavia.Pages.AmazonLuna;
using Zendavia.Services;
using Zendavia.ShellViewModels.AmazonLuna;

namespace Zendavia.Shells.AmazonLuna;

public partial class AppShell : AppShellBase
{
    /// <summary>
    /// The explicit cast throws if the base holds a view model of another type.
    /// </summary>
    public ShellViewModel ViewModel => (ShellViewModel) base.ViewModel;
        
    public AppShell(ShellViewModel viewModel, ShellInitializationContext ctx) : base(viewModel, ctx)
    {
        InitializeComponent();
            
        BindingContext = viewModel;
    }
}
