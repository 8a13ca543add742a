/*
 * Builds the play page from its markup and binds it to the given view model.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.GeForceNOW;
namespace Zendavia.Pages.GeForceNOW;

public partial class GeForceNOWPlayPage : CoreContentPage
{
	public GeForceNOWPlayPage(GeForceNOWPlayViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
		base.BindingContext = viewModel;
	}
}
