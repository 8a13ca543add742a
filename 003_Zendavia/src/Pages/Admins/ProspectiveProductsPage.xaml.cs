/*
 * Admin page that binds its view model and gives its two bindable layouts their item templates.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{
	public ProspectiveProductsPage(ProspectiveProductsViewModel viewModel) : base(viewModel)
	{
		// Runs first because it creates the named layouts that the template calls below use.
		InitializeComponent();
		BindingContext = viewModel;
		BindableLayout.SetItemTemplate(ProspectiveProductsLayout, new DataTemplate(LoadDataTemplate));
		BindableLayout.SetItemTemplate(GamesLayout, new DataTemplate(new GameTemplate(this).LoadDataTemplate));
	}
}
