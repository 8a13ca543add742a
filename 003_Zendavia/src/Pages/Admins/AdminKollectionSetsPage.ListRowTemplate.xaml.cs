/*
 * Builds, in code, the visual for one row of the Kollection sets list and returns it as the object
 * a data template can produce. Each row is a 35-unit-high grid holding one horizontal line: name
 * and platform text, a read-only switch for Enabled, four action buttons, then start and end date
 * labels. Text and switch bindings read from the row's own item, while button commands come from
 * the enclosing page's view model. Styles and the converter are looked up through
 * FindStaticResource.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminKollectionSetsPage : CoreContentPage
{
	object LoadDataTemplate()
	{
		var rootGrid = new Grid
		{
			RowDefinitions = new RowDefinitionCollection { new RowDefinition(new GridLength(35)) }
		};

		var rowLayout = new HorizontalStackLayout
		{
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Start
		};

		var titleLayout = new VerticalStackLayout
		{
			Spacing = 0,
			VerticalOptions = LayoutOptions.Center,
			WidthRequest = 200
		};

		var nameLabel = new Label
		{
			Style = (Style)FindStaticResource("GenericLabelPlain")
		};
		// Plain bindings like this resolve against the row's BindingContext, which is the list
		// item, so the item must expose Name, PlatformLabel, Enabled, StartDateAsString and
		// EndDateAsString.
		nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
		titleLayout.Children.Add(nameLabel);

		var platformLabel = new Label
		{
			FontSize = 10,
			Opacity = 0.7
		};
		platformLabel.SetBinding(Label.TextProperty, new Binding("PlatformLabel"));
		titleLayout.Children.Add(platformLabel);
		rowLayout.Children.Add(titleLayout);

		// With IsEnabled false the switch only shows the Enabled value and cannot be toggled from
		// the row.
		var enabledSwitch = new Switch
		{
			IsEnabled = false,
			WidthRequest = 100
		};
		enabledSwitch.SetBinding(Switch.IsToggledProperty, new Binding("Enabled"));
		rowLayout.Children.Add(enabledSwitch);

		// The buttons need 130 + 70 + 70 + 70 = 340 plus three 5-unit right margins, 355 in all,
		// which fits in this 360 width.
		var buttonLayout = new HorizontalStackLayout
		{
			WidthRequest = 360
		};

		var editKollectionsButton = new Button
		{
			Margin = new Thickness(0, 0, 5, 0),
			HeightRequest = 30,
			Style = (Style)FindStaticResource("GenericButtonPlain"),
			Text = "Edit Kollections",
			WidthRequest = 130
		};
		// The command is not on the item, so the binding walks up to the ancestor page and reads
		// the command from its BindingContext. The "." parameter below passes the whole row item
		// to the command.
		editKollectionsButton.SetBinding(Button.CommandProperty, CreatePageCommandBinding("BindingContext.EditKollectionsCommand"));
		editKollectionsButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
		buttonLayout.Children.Add(editKollectionsButton);

		var editButton = new Button
		{
			Margin = new Thickness(0, 0, 5, 0),
			HeightRequest = 30,
			Style = (Style)FindStaticResource("GenericButtonAlternate"),
			Text = "Edit",
			WidthRequest = 70
		};
		editButton.SetBinding(Button.CommandProperty, CreatePageCommandBinding("BindingContext.EditCommand"));
		editButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
		buttonLayout.Children.Add(editButton);

		var previewButton = new Button
		{
			Margin = new Thickness(0, 0, 5, 0),
			HeightRequest = 30,
			Style = (Style)FindStaticResource("GenericButtonAlternate"),
			Text = "Preview",
			WidthRequest = 70
		};
		previewButton.SetBinding(Button.CommandProperty, CreatePageCommandBinding("BindingContext.PreviewCommand"));
		previewButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
		buttonLayout.Children.Add(previewButton);

		var deleteButton = new Button
		{
			HeightRequest = 30,
			Style = (Style)FindStaticResource("GenericButtonPlain"),
			Text = "Delete",
			WidthRequest = 70
		};
		deleteButton.SetBinding(Button.CommandProperty, CreatePageCommandBinding("BindingContext.DeleteCommand"));
		deleteButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
		// The inverted converter makes Delete visible only for items whose Enabled is false.
		deleteButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Enabled", converter: (IValueConverter)FindStaticResource("InvertedBoolConverter")));
		buttonLayout.Children.Add(deleteButton);
		rowLayout.Children.Add(buttonLayout);

		var startDateLabel = new Label
		{
			Margin = new Thickness(5, 0, 0, 0),
			Style = (Style)FindStaticResource("GenericLabelPlain"),
			VerticalOptions = LayoutOptions.Center,
			WidthRequest = 200
		};
		startDateLabel.SetBinding(Label.TextProperty, new Binding("StartDateAsString"));
		rowLayout.Children.Add(startDateLabel);

		var endDateLabel = new Label
		{
			Margin = new Thickness(5, 0, 0, 0),
			Style = (Style)FindStaticResource("GenericLabelPlain"),
			VerticalOptions = LayoutOptions.Center,
			WidthRequest = 200
		};
		endDateLabel.SetBinding(Label.TextProperty, new Binding("EndDateAsString"));
		rowLayout.Children.Add(endDateLabel);

		rootGrid.Children.Add(rowLayout);
		return rootGrid;
	}

	static Binding CreatePageCommandBinding(string path)
	{
		return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage)));
	}

	/// <summary>
	/// Page resources are checked before application resources, so a page key overrides an
	/// application key of the same name. If neither has the key, null is returned, and the casts at
	/// the call sites then yield a null style or converter.
	/// </summary>
	object FindStaticResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		return null;
	}
}
