/*
 * Builds typed bindings that read AdminKaiQuery properties through lambdas instead of string
 * paths.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
	/// <summary>
	/// One-way, so the date string only flows to the view and view edits are not written back.
	/// </summary>
	private static BindingBase CreateDailyDateStringBinding() =>
		Binding.Create(static (AdminKaiQuery query) => query.DailyDateString, BindingMode.OneWay);

	/// <summary>
	/// Two-way, like the Query binding, so view edits update the query.
	/// </summary>
	private static BindingBase CreateTitleBinding() =>
		Binding.Create(static (AdminKaiQuery query) => query.Title, BindingMode.TwoWay);

	private static BindingBase CreateQueryBinding() =>
		Binding.Create(static (AdminKaiQuery query) => query.Query, BindingMode.TwoWay);
}
