/*
 * Builds the per-item view for a list of queries, with the title, enabled flag and query text
 * bound two-way to the item. The Edit and Delete commands are found on the nearest ancestor
 * binding context of type KaiQueryViewModel and receive the item as their parameter. A 2-unit
 * divider shows only while the item is enabled.
 */
using System.Diagnostics.CodeAnalysis;

using CommunityToolkit.Maui.Markup;

using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Zendavia.ViewModels.Admins;

using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

[SuppressMessage("Blocker Code Smell", "S1075:URIs should not be hardcoded", Justification = "<Pending>")]
public partial class KaiQueryPage : CoreContentPage
{
	/// <summary>
	/// Created once and shared; the list calls CreateQueryItem for each item it displays.
	/// </summary>
	public static DataTemplate QueryItemTemplate { get; } = new(CreateQueryItem);

	/// <summary>
	/// The buttons inherit the item as their binding context, so their commands need the relative
	/// source, and "." passes the item itself.
	/// </summary>
	static object CreateQueryItem() => new VerticalStackLayout
	{
		Children =
		{
			new Entry()
				.Bind(Entry.TextProperty, nameof(AdminKaiQuery.Title), BindingMode.TwoWay),
			new Switch()
				.Bind(Switch.IsToggledProperty, nameof(AdminKaiQuery.Enabled), BindingMode.TwoWay),
			new Editor()
				.Bind(Editor.TextProperty, nameof(AdminKaiQuery.Query), BindingMode.TwoWay),
			new HorizontalStackLayout
			{
				Children =
				{
					new Button { Text = "Edit" }
						.Bind(Button.CommandProperty, nameof(KaiQueryViewModel.EditQueryCommand),
							source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(KaiQueryViewModel)))
						.Bind(Button.CommandParameterProperty, "."),
					new Button { Text = "Delete" }
						.Bind(Button.CommandProperty, nameof(KaiQueryViewModel.DeleteQueryCommand),
							source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(KaiQueryViewModel)))
						.Bind(Button.CommandParameterProperty, "."),
				}
			},
			new BoxView { HeightRequest = 2 }
				.Bind(VisualElement.IsVisibleProperty, nameof(AdminKaiQuery.Enabled)),
		}
	};
}
