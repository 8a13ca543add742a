/*
 * Builds, in code, the row view for each AdminKollectionList item in the admin page's list: the
 * name, three read-only switches and three buttons. Each call to LoadDataTemplate creates a fresh
 * control tree whose controls bind to the item's properties. The buttons bind to commands on the
 * nearest ancestor ContentPage's binding context, with the item as parameter. Styles and the
 * converter come from FindResource, which walks up from the owning page and then to application
 * resources.
 */
#pragma warning disable
namespace Zendavia.Pages.Admins;
using Zendavia.Models.Admins;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

public partial class KollectionListsPage : global::Zendavia.Controls.Layout.CoreContentPage
{
	private sealed partial class KollectionListTemplate
	{
		/// <summary>
		/// The page whose element tree is where resource lookups start; the constructor sets it
		/// once.
		/// </summary>
		private readonly KollectionListsPage root;

		public KollectionListTemplate(KollectionListsPage root)
		{
			this.root = root;
		}

		/// <summary>
		/// Bindings here have no explicit source, so they resolve against the row's BindingContext,
		/// which is the list item.
		/// </summary>
		internal object LoadDataTemplate()
		{
			var rowGrid = new Grid();
			var rowStack = new HorizontalStackLayout();
			var nameLabel = new Label();
			var enabledSwitch = new Switch();
			var enabledBorder = new Border();
			var featuredSwitch = new Switch();
			var featuredBorder = new Border();
			var zendaviaPlusSwitch = new Switch();
			var zendaviaPlusBorder = new Border();
			var editGamesButton = new Button();
			var editButton = new Button();
			var deleteButton = new Button();
			// One fixed row of 35 units keeps all rows the same height; the 30-unit buttons fit
			// inside it.
			rowGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollection { new RowDefinition(new GridLength(35)) });
			rowStack.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
			rowStack.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
			nameLabel.SetValue(View.MarginProperty, new Thickness(5, 0, 0, 0));
			nameLabel.SetValue(VisualElement.StyleProperty, FindResource("GenericLabelPlain"));
			nameLabel.SetBinding(Label.TextProperty, nameof(AdminKollectionList.Name));
			nameLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
			// Switch.WidthRequestProperty is the same static bindable property that every view
			// inherits, so using it on a Label or a Border still sets that element's width.
			nameLabel.SetValue(Switch.WidthRequestProperty, 200.0);
			rowStack.Children.Add(nameLabel);
			// Each switch sits in a 95-wide Border so the three columns line up from row to row.
			enabledBorder.SetValue(Switch.WidthRequestProperty, 95.0);
			// The switches are display-only; with IsEnabled false, Enabled, Featured and
			// ZendaviaPlus can't be changed from the list row.
			enabledSwitch.SetValue(Switch.IsEnabledProperty, false);
			enabledSwitch.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.Enabled));
			enabledBorder.SetValue(Border.ContentProperty, enabledSwitch);
			rowStack.Children.Add(enabledBorder);
			featuredBorder.SetValue(Switch.WidthRequestProperty, 95.0);
			featuredSwitch.SetValue(Switch.MarginProperty, new Thickness(6, 0, 0, 0));
			featuredSwitch.SetValue(Switch.IsEnabledProperty, false);
			featuredSwitch.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.Featured));
			featuredBorder.SetValue(Border.ContentProperty, featuredSwitch);
			rowStack.Children.Add(featuredBorder);
			zendaviaPlusBorder.SetValue(Switch.WidthRequestProperty, 95.0);
			zendaviaPlusSwitch.SetValue(Switch.MarginProperty, new Thickness(6, 0, 0, 0));
			zendaviaPlusSwitch.SetValue(Switch.IsEnabledProperty, false);
			zendaviaPlusSwitch.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.ZendaviaPlus));
			zendaviaPlusBorder.SetValue(Border.ContentProperty, zendaviaPlusSwitch);
			rowStack.Children.Add(zendaviaPlusBorder);
			editGamesButton.SetValue(View.MarginProperty, new Thickness(0, 0, 5, 0));
			// The item has no commands of its own, so this binding climbs to the ancestor
			// ContentPage and reads EditGamesCommand from its BindingContext. The "." binding on
			// the next line passes the whole AdminKollectionList as the parameter.
			editGamesButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.EditGamesCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			editGamesButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
			editGamesButton.SetValue(Button.HeightRequestProperty, 30.0);
			editGamesButton.SetValue(VisualElement.StyleProperty, FindResource("GenericButtonPlain"));
			editGamesButton.SetValue(Button.TextProperty, "Edit Games");
			editGamesButton.SetValue(Switch.WidthRequestProperty, 130.0);
			rowStack.Children.Add(editGamesButton);
			editButton.SetValue(View.MarginProperty, new Thickness(0, 0, 5, 0));
			editButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.EditListCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			editButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
			editButton.SetValue(Button.HeightRequestProperty, 30.0);
			editButton.SetValue(VisualElement.StyleProperty, FindResource("GenericButtonAlternate"));
			editButton.SetValue(Button.TextProperty, "Edit");
			editButton.SetValue(Switch.WidthRequestProperty, 70.0);
			rowStack.Children.Add(editButton);
			deleteButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.DeleteListCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			deleteButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
			deleteButton.SetValue(Button.HeightRequestProperty, 30.0);
			// The cast throws InvalidCastException if the resource under this key isn't an
			// IValueConverter.
			var invertedBoolConverter = (IValueConverter)FindResource("InvertedBoolConverter");
			// The Delete button's visibility follows Enabled through that converter, not the raw
			// value.
			deleteButton.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(AdminKollectionList.Enabled), converter: invertedBoolConverter));
			deleteButton.SetValue(VisualElement.StyleProperty, FindResource("GenericButtonPlain"));
			deleteButton.SetValue(Button.TextProperty, "Delete");
			deleteButton.SetValue(Switch.WidthRequestProperty, 70.0);
			rowStack.Children.Add(deleteButton);
			rowGrid.Children.Add(rowStack);
			return rowGrid;
		}

		/// <summary>
		/// The search order is the root page, then each parent up the tree, then
		/// Application.Current. The first match wins, so a key on the page hides one with the same
		/// key at app level. Parents that aren't VisualElements are skipped, but the search goes on
		/// past them.
		/// </summary>
		private object FindResource(string key)
		{
			for (var element = (object)root as Element; element != null; element = element.Parent)
			{
				// MAUI's IResourcesProvider is internal; each visual element's own Resources is
				// searched instead.
				if (element is VisualElement provider && provider.Resources.TryGetValue(key, out var value))
					return value;
			}
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
				return appValue;
			// A missing key throws instead of returning null, so a misspelled style or converter
			// key fails as soon as a row is built.
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
