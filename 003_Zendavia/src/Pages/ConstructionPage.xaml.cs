using Zendavia.Controls.Layout;
using Zendavia.ViewModels;

namespace Zendavia.Pages;

public partial class ConstructionPage : CoreContentPage
{
	/// <summary>
	/// Shown for routes whose page is not built yet; Back returns to the previous page.
	/// </summary>
	public ConstructionPage(ConstructionViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
		// Set after InitializeComponent so the XAML bindings resolve against this view model.
		this.BindingContext = viewModel;
	}
}
