/*
 * Page code that gives its view model to the base page and binding context, clears the search text
 * when the search basis changes, and passes the text to username or email searches.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminPage : CoreContentPage
{
	private readonly AdminViewModel viewModel;

	public AdminPage(AdminViewModel viewModel)
		: base(viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
		this.viewModel = viewModel;
	}

	private void SearchBasisChanged(object sender, EventArgs e)
	{
		// If this handler runs inside InitializeComponent, the field is still null, because it is
		// assigned only afterwards.
		if(viewModel != null)
			viewModel.SearchText = "";
	}

	private async void SearchUserName(object sender, EventArgs e)
	{
		await viewModel.SearchUsername(viewModel.SearchText);
	}

	private async void SearchEmail(object sender, EventArgs e)
	{
		await viewModel.SearchEmail(viewModel.SearchText);
	}
}
