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
		private readonly KollectionListsPage root;

		public KollectionListTemplate(KollectionListsPage root)
		{
			this.root = root;
		}

		/// <summary>
		/// Builds one collection row in code; the controls and their order must match the column
		/// headers on the page.
		/// </summary>
		internal object LoadDataTemplate()
		{
			var grid1 = new Grid();
			var horizontalStackLayout1 = new HorizontalStackLayout();
			var label1 = new Label();
			var switch1 = new Switch();
			var border1 = new Border();
			var switch2 = new Switch();
			var border2 = new Border();
			var switch3 = new Switch();
			var border3 = new Border();
			var button1 = new Button();
			var button2 = new Button();
			var button3 = new Button();
			// A single 35-high row fits the 30-high buttons with a little vertical room to spare.
			grid1.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollection { new RowDefinition(new GridLength(35)) });
			horizontalStackLayout1.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
			horizontalStackLayout1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
			label1.SetValue(View.MarginProperty, new Thickness(5, 0, 0, 0));
			label1.SetValue(VisualElement.StyleProperty, FindResource("GenericLabelPlain"));
			label1.SetBinding(Label.TextProperty, nameof(AdminKollectionList.Name));
			label1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
			// At 200 wide the name column stays fixed, so the switches and buttons start at the
			// same offset in every row.
			label1.SetValue(Switch.WidthRequestProperty, 200.0);
			horizontalStackLayout1.Children.Add(label1);
			// Each switch is wrapped in a 95-wide Border so the three columns line up across rows,
			// whatever width the switch takes.
			border1.SetValue(Switch.WidthRequestProperty, 95.0);
			// The switches are display-only; with IsEnabled false, Enabled, Featured and
			// ZendaviaPlus can't be changed from the list row.
			switch1.SetValue(Switch.IsEnabledProperty, false);
			switch1.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.Enabled));
			border1.SetValue(Border.ContentProperty, switch1);
			horizontalStackLayout1.Children.Add(border1);
			border2.SetValue(Switch.WidthRequestProperty, 95.0);
			switch2.SetValue(Switch.MarginProperty, new Thickness(6, 0, 0, 0));
			switch2.SetValue(Switch.IsEnabledProperty, false);
			switch2.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.Featured));
			border2.SetValue(Border.ContentProperty, switch2);
			horizontalStackLayout1.Children.Add(border2);
			border3.SetValue(Switch.WidthRequestProperty, 95.0);
			switch3.SetValue(Switch.MarginProperty, new Thickness(6, 0, 0, 0));
			switch3.SetValue(Switch.IsEnabledProperty, false);
			switch3.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.ZendaviaPlus));
			border3.SetValue(Border.ContentProperty, switch3);
			horizontalStackLayout1.Children.Add(border3);
			button1.SetValue(View.MarginProperty, new Thickness(0, 0, 5, 0));
			// The row's binding context is the collection item, so the command is bound on the
			// nearest ContentPage ancestor, and the item itself goes in as the parameter.
			button1.SetBinding(Button.CommandProperty, new Binding("BindingContext.EditGamesCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			button1.SetBinding(Button.CommandParameterProperty, new Binding("."));
			button1.SetValue(Button.HeightRequestProperty, 30.0);
			button1.SetValue(VisualElement.StyleProperty, FindResource("GenericButtonPlain"));
			button1.SetValue(Button.TextProperty, "Edit Games");
			button1.SetValue(Switch.WidthRequestProperty, 130.0);
			horizontalStackLayout1.Children.Add(button1);
			button2.SetValue(View.MarginProperty, new Thickness(0, 0, 5, 0));
			button2.SetBinding(Button.CommandProperty, new Binding("BindingContext.EditListCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			button2.SetBinding(Button.CommandParameterProperty, new Binding("."));
			button2.SetValue(Button.HeightRequestProperty, 30.0);
			button2.SetValue(VisualElement.StyleProperty, FindResource("GenericButtonAlternate"));
			button2.SetValue(Button.TextProperty, "Edit");
			button2.SetValue(Switch.WidthRequestProperty, 70.0);
			horizontalStackLayout1.Children.Add(button2);
			button3.SetBinding(Button.CommandProperty, new Binding("BindingContext.DeleteListCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			button3.SetBinding(Button.CommandParameterProperty, new Binding("."));
			button3.SetValue(Button.HeightRequestProperty, 30.0);
			var invertedBoolConverter = (IValueConverter)FindResource("InvertedBoolConverter");
			// Delete is shown only while Enabled is false, so an enabled collection has to be
			// disabled before it can be deleted.
			button3.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(AdminKollectionList.Enabled), converter: invertedBoolConverter));
			button3.SetValue(VisualElement.StyleProperty, FindResource("GenericButtonPlain"));
			button3.SetValue(Button.TextProperty, "Delete");
			button3.SetValue(Switch.WidthRequestProperty, 70.0);
			horizontalStackLayout1.Children.Add(button3);
			grid1.Children.Add(horizontalStackLayout1);
			return grid1;
		}

		/// <summary>
		/// Looks a key up from the template's root up through its parents, then in the application
		/// resources, and throws KeyNotFoundException when neither has it, so a missing style fails
		/// while the row is being built.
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
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
