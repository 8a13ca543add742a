/*
 * Builds the account-deletion shell from its XAML, passing the view model and startup context to
 * the base shell.
 */
using Zendavia.Pages;
using Zendavia.Services;
using Zendavia.ShellViewModels.Account.Deletion;
using Zendavia.Shells.Abstractions;
using SimpleToolkit.SimpleShell;

namespace Zendavia.Shells.Account.Deletion
{
    public partial class AppShell : AppShellBase
    {
        public new ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;

        public AppShell (
          ShellViewModel viewModel,
          ShellInitializationContext ctx)
          : base (viewModel, ctx)
        {
            InitializeComponent ();
            // Bindings declared in the XAML resolve against the typed view model.
            BindingContext = ViewModel;
        }
    }
}
