/*
 * Home page that takes a view model, passes it to the base page and binds to it.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Selvitix;

namespace Zendavia.Pages.Selvitix;

public partial class HomePage : CoreContentPage
{
	public HomePage(HomeViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();

		BindingContext = viewModel;
	}
}
