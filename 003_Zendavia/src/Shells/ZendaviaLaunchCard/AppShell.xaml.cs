/*
 * Builds the launch-card shell from its XAML and binds it to a typed shell view model handed to
 * the base class.
 */
using Zendavia.Pages.ZendaviaLaunchCard;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Shells.Abstractions;
using Zendavia.ShellViewModels.ZendaviaLaunchCard;

namespace Zendavia.Shells.ZendaviaLaunchCard;

public partial class AppShell : AppShellBase
{
    /// <summary>
    /// Casts the base view model, so this throws if it is not a ShellViewModel.
    /// </summary>
    public new ShellViewModel ViewModel =>
        (ShellViewModel)base.ViewModel;

    public AppShell(ShellViewModel viewModel, ShellInitializationContext ctx) : base(viewModel, ctx)
    {
        InitializeComponent();

        // Set after InitializeComponent so the loaded XAML bindings resolve against this view
        // model.
        BindingContext = ViewModel;
    }
}
