/*
 * Page that hands its view model to the base class and its markup's bindings.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;
public partial class KollectionGamesPage : CoreContentPage
{
	private readonly KollectionGamesViewModel viewModel;
	public KollectionGamesPage(KollectionGamesViewModel viewModel)
		: base(viewModel)
	{
		InitializeComponent();
		// Set after the markup loads, so its bindings resolve against this view model.
		BindingContext = viewModel;
		this.viewModel = viewModel;
	}
}
