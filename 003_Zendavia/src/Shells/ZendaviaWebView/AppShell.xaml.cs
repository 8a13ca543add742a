/*
 * Shell page for the web-view variant. Besides binding to its view model, it passes any pending
 * TargetUrl to that view model whenever the page appears.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Shells.ZendaviaWebView
{
	public partial class AppShell : global::Zendavia.Shells.Abstractions.AppShellBase
	{
		public new global::Zendavia.ShellViewModels.ZendaviaWebView.ShellViewModel ViewModel
		{
			get { return (global::Zendavia.ShellViewModels.ZendaviaWebView.ShellViewModel)base.ViewModel ; }
		}

		public AppShell(global::Zendavia.ShellViewModels.ZendaviaWebView.ShellViewModel viewModel, Zendavia.Services.ShellInitializationContext ctx) : base(viewModel, ctx)
		{
			InitializeComponent();

			BindingContext = ViewModel;
		}

		protected override void OnAppearing() {
			base.OnAppearing();
			// A URL set before the page appears is applied once and then cleared, so later
			// appearances don't reload it. Null, empty or whitespace values are ignored.
			if(!string.IsNullOrWhiteSpace(TargetUrl)) {
				ViewModel.SetUrl(TargetUrl);
				TargetUrl = null;
			}
		}

		public string TargetUrl;
	}
}
