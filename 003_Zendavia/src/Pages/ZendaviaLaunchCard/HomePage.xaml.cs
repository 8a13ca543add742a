/*
 * Home page that builds its XAML view and binds it to the injected view model.
 */
using Zendavia.ViewModels.ZendaviaLaunchCard;
using Zendavia.Controls.Layout;

namespace Zendavia.Pages.ZendaviaLaunchCard;

public partial class HomePage : CoreContentPage
{
	public HomePage(HomeViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
