/*
 * Builds the page's XAML view, then binds it to the view model it receives, which also goes to the
 * base page.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels;
using Zendavia.Resources.Strings;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages;

public partial class OfflinePage : CoreContentPage
{
	public OfflinePage(OfflineViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
		// Bindings declared in the XAML resolve against this view model.
		this.BindingContext = viewModel;
	}
}
