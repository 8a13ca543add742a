/*
 * Builds the account-registration shell from its XAML, passing the view model and startup context
 * to the base shell.
 */
using Zendavia.Pages;
using Zendavia.Services;
using Zendavia.ShellViewModels.Account.Registration;
using Zendavia.Shells.Abstractions;
using SimpleToolkit.SimpleShell;

namespace Zendavia.Shells.Account.Registration
{
    public partial class AppShell : AppShellBase
    {
        /// <summary>
        /// Hides the base property, casting its view model to this area's ShellViewModel type.
        /// </summary>
        public new ShellViewModel ViewModel => (ShellViewModel)base.ViewModel;

        public AppShell (
          ShellViewModel viewModel,
          ShellInitializationContext ctx)
          : base (viewModel, ctx)
        {
            InitializeComponent ();
            BindingContext = ViewModel;
        }
    }
}
