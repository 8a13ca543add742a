/*
 * Binds the page to its view model, fills the new-query section, and gives each query list an item
 * template.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
	private readonly KaiQueryViewModel _viewModel;

	public KaiQueryPage(KaiQueryViewModel viewModel) : base(viewModel)
	{
		// Must run first, since it creates the named layouts used below.
		InitializeComponent();
		BindingContext = viewModel;
		_viewModel = viewModel;
		NewQuerySection.Content = BuildNewQuerySection();
		// Only this list's template is built from the view model; the other five lists share one
		// template.
		BindableLayout.SetItemTemplate(EnabledQueriesLayout, CreateEnabledQueryTemplate(viewModel));
		foreach (var list in new[] { PlainQueriesLayout, ImageQueriesLayout, DailyQueriesLayout, PastDailyQueriesLayout, ZendaviaPlusQueriesLayout })
			BindableLayout.SetItemTemplate(list, QueryItemTemplate);
	}
}
