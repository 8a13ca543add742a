/*
 * Shell page for the Kollection variant. It hands its view model and context to the base class,
 * builds its XAML layout, then binds to the view model, re-exposed with its specific type.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Shells.Kollection
{
	public partial class AppShell : global::Zendavia.Shells.Abstractions.AppShellBase
	{
		public new global::Zendavia.ShellViewModels.Kollection.ShellViewModel ViewModel
		{
			get { return (global::Zendavia.ShellViewModels.Kollection.ShellViewModel)base.ViewModel ; }
		}

		public AppShell(global::Zendavia.ShellViewModels.Kollection.ShellViewModel viewModel, Zendavia.Services.ShellInitializationContext ctx) : base(viewModel, ctx)
		{
			InitializeComponent();

			// Set after InitializeComponent so the XAML bindings resolve against this typed view
			// model.
			BindingContext = ViewModel;
		}
	}
}
