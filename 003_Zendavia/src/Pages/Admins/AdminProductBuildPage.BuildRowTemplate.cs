/*
 * Builds, in code, the visual tree for one product build row and returns it as a new Border on
 * each call. A row of fixed-width cells shows the bound item's Id, creation time, validity
 * checkbox, update time, version and upload progress. Select and Delete buttons take their
 * commands from the enclosing ContentPage's binding context and pass the row's own item as the
 * parameter. All item bindings resolve once a binding context is set on the returned tree.
 */
namespace Zendavia.Pages.Admins;

using Zendavia.Controls.Layout;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

public partial class AdminProductBuildPage : CoreContentPage
{
	private sealed partial class BuildRowTemplate
	{
		/// <summary>
		/// Each call returns a new, unshared element tree typed as object, so no two rows share
		/// controls.
		/// </summary>
		internal object LoadDataTemplate()
		{
			var border = new Border();
			// The resource is looked up once when the template is built, so a later change to this
			// dictionary entry does not restyle existing rows.
			border.Style = (Style)Application.Current.Resources["RoundedBorderTransparent"];

			// The row, the select button and the delete holder all land in the same grid cell and
			// overlap; the delete holder is added last, so Delete sits on top of the select button.
			var grid = new Grid();

			var row = new HorizontalStackLayout
			{
				Margin = new Thickness(2),
				Padding = new Thickness(3, 0, 0, 0),
				BackgroundColor = (Color)Application.Current.Resources["Foundation"]
			};

			var idLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				WidthRequest = 150
			};
			idLabel.SetBinding(Label.TextProperty, new Binding("Id"));
			row.Children.Add(idLabel);

			var createdLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				WidthRequest = 150
			};
			createdLabel.SetBinding(Label.TextProperty, new Binding("CreatedDateTime"));
			row.Children.Add(createdLabel);

			var checkBoxHolder = new HorizontalStackLayout
			{
				WidthRequest = 80
			};

			var validCheckBox = new CheckBox
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center
			};

			// The box only shows as checked while IsValid or UploadItem.Complete matches True.
			// When neither trigger is active, IsChecked returns to its unset, unchecked value.
			var validTrigger = new DataTrigger(typeof(CheckBox))
			{
				Binding = new Binding("IsValid"),
				Value = "True"
			};
			validTrigger.Setters.Add(new Setter
			{
				Property = CheckBox.IsCheckedProperty,
				Value = true
			});
			validCheckBox.Triggers.Add(validTrigger);

			// While UploadItem is null this path yields no value, so only IsValid can check the
			// box.
			var completeTrigger = new DataTrigger(typeof(CheckBox))
			{
				Binding = new Binding("UploadItem.Complete"),
				Value = "True"
			};
			completeTrigger.Setters.Add(new Setter
			{
				Property = CheckBox.IsCheckedProperty,
				Value = true
			});
			validCheckBox.Triggers.Add(completeTrigger);

			checkBoxHolder.Children.Add(validCheckBox);
			row.Children.Add(checkBoxHolder);

			var updatedLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				WidthRequest = 150
			};
			updatedLabel.SetBinding(Label.TextProperty, new Binding("UpdatedDateTime"));
			row.Children.Add(updatedLabel);

			var versionLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				WidthRequest = 150
			};
			versionLabel.SetBinding(Label.TextProperty, new Binding("Version"));
			row.Children.Add(versionLabel);

			var progressHolder = new HorizontalStackLayout
			{
				HeightRequest = 30
			};
			// The holder stays hidden unless HasUploadItem is true, so builds without an upload
			// show an empty gap in place of the bar.
			progressHolder.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasUploadItem"));
			progressHolder.WidthRequest = 200;

			var progressBar = new ProgressBar
			{
				HeightRequest = 30
			};
			// Progress is a fraction from 0 to 1. For example, 0.25 fills a quarter of the
			// 200-wide bar, about 50 units.
			progressBar.SetBinding(ProgressBar.ProgressProperty, new Binding("UploadItem.Progress"));
			// Unlike the one-time resource lookups above, a dynamic resource follows later changes
			// to Primary.
			progressBar.SetDynamicResource(ProgressBar.ProgressColorProperty, "Primary");
			progressBar.WidthRequest = 200;

			progressHolder.Children.Add(progressBar);
			row.Children.Add(progressHolder);
			grid.Children.Add(row);

			// End alignment pins Delete to the right edge of the shared cell.
			var deleteHolder = new HorizontalStackLayout
			{
				HorizontalOptions = LayoutOptions.End
			};

			var deleteButton = new Button();
			// FindAncestor climbs to the nearest ContentPage, so the command comes from the page's
			// binding context rather than from the row item. The "." parameter then hands that
			// item to the command.
			deleteButton.SetBinding(Button.CommandProperty, new Binding(
				"BindingContext.DeleteCommand",
				source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			deleteButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
			deleteButton.Text = "Delete";

			deleteHolder.Children.Add(deleteButton);

			var selectButton = new Button();
			selectButton.SetBinding(Button.CommandProperty, new Binding(
				"BindingContext.SelectProductBuildCommand",
				source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
			selectButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
			selectButton.Style = (Style)Application.Current.Resources["GenericButtonTransparentCover"];

			// With no text and a cover style, this button covers the whole row, making a tap
			// anywhere but Delete select the build.
			grid.Children.Add(selectButton);
			grid.Children.Add(deleteHolder);

			border.Content = grid;
			return border;
		}
	}
}
