/*
 * Supplies the versioning page with a two-way binding to a developer's name.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
	/// <summary>
	/// A null developer source yields a null name instead of throwing.
	/// </summary>
	private static BindingBase CreateDeveloperNameBinding() =>
		BindingBase.Create(static (Developer? developer) => developer?.Name, BindingMode.TwoWay);
}
