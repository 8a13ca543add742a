/*
 * Builds, in code, the view for one row of the admin collection-set list. The view is a
 * fixed-height grid holding a horizontal row of columns for the name, an enabled switch, a
 * description, start and end date/time pickers, two colour editors and a banner picker. Most
 * controls bind by property name to the row's AdminKollectionSet binding context. The banner
 * buttons instead bind their commands to the enclosing ContentPage's binding context and pass the
 * row item itself as the parameter. The nested class keeps the owning page only to look up styles,
 * falling back to application resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using AdminKollectionSet = Zendavia.Models.Admins.KollectionSets.AdminKollectionSet;
using ArgbToColorConverter = Zendavia.Converters.ArgbToColorConverter;
using ContentButton = Zendavia.Controls.ContentButton;

namespace Zendavia.Pages.Admins
{
	public partial class AdminKollectionSetsPage : global::Zendavia.Controls.Layout.CoreContentPage
	{
		private sealed class KollectionSetItemTemplate
		{
			/// <summary>
			/// Owning page, read only by FindResource to search page resources first; a null value
			/// is tolerated there.
			/// </summary>
			private readonly AdminKollectionSetsPage root;

			public KollectionSetItemTemplate(AdminKollectionSetsPage root)
			{
				this.root = root;
			}

			/// <summary>
			/// Creates fresh controls on every call, so no two rows share instances; all data
			/// bindings use relative paths and resolve against whatever item becomes the returned
			/// grid's binding context.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var nameEntry = new Entry { HeightRequest = 30 };
				nameEntry.SetBinding(Entry.TextProperty, nameof(AdminKollectionSet.Name));

				var platformLabel = new Label { FontSize = 11, Opacity = 0.7 };
				platformLabel.SetBinding(Label.TextProperty, nameof(AdminKollectionSet.PlatformLabel));

				var nameColumn = new VerticalStackLayout { Spacing = 2, WidthRequest = 200 };
				nameColumn.Children.Add(nameEntry);
				nameColumn.Children.Add(platformLabel);

				var enabledSwitch = new Switch { WidthRequest = 100 };
				enabledSwitch.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionSet.Enabled));

				var descriptionEditor = new Editor { HeightRequest = 170, WidthRequest = 250 };
				descriptionEditor.SetBinding(Editor.TextProperty, nameof(AdminKollectionSet.Description));

				var startDatePicker = new DatePicker();
				// Each date is split across two item properties, one picker editing the date part
				// and one the time of day.
				startDatePicker.SetBinding(DatePicker.DateProperty, nameof(AdminKollectionSet.StartDateDate));
				var startTimePicker = new TimePicker();
				startTimePicker.SetBinding(TimePicker.TimeProperty, nameof(AdminKollectionSet.StartDateTime));
				var endDatePicker = new DatePicker();
				endDatePicker.SetBinding(DatePicker.DateProperty, nameof(AdminKollectionSet.EndDateDate));
				var endTimePicker = new TimePicker();
				endTimePicker.SetBinding(TimePicker.TimeProperty, nameof(AdminKollectionSet.EndDateTime));

				var datesColumn = new VerticalStackLayout { Spacing = 5, VerticalOptions = LayoutOptions.Center, WidthRequest = 250 };
				datesColumn.Children.Add(new Label { FontSize = 10, Text = "Start Date" });
				datesColumn.Children.Add(startDatePicker);
				datesColumn.Children.Add(startTimePicker);
				datesColumn.Children.Add(new Label { FontSize = 10, Text = "End Date" });
				datesColumn.Children.Add(endDatePicker);
				datesColumn.Children.Add(endTimePicker);

				var colorsColumn = new VerticalStackLayout { Spacing = 5, VerticalOptions = LayoutOptions.Center, WidthRequest = 200 };
				// Each call pairs a swatch bound to the numeric ARGB property with an entry bound
				// to its string form, e.g. BackgroundColorArgb and BackgroundColorArgbAsString for
				// the background.
				colorsColumn.Children.Add(CreateColorEditor("Background Color", "Background",
					nameof(AdminKollectionSet.BackgroundColorArgb), nameof(AdminKollectionSet.BackgroundColorArgbAsString)));
				colorsColumn.Children.Add(CreateColorEditor("Banner Color", "Banner",
					nameof(AdminKollectionSet.BannerColorArgb), nameof(AdminKollectionSet.BannerColorArgbAsString)));

				var bannerImage = new Image { Aspect = Aspect.AspectFit };
				bannerImage.SetBinding(Image.SourceProperty, nameof(AdminKollectionSet.BannerDisplay));

				var bannerGrid = new Grid();
				bannerGrid.Children.Add(bannerImage);

				// When the key is found nowhere, FindResource returns null and the as cast leaves
				// Style null, so the border keeps default styling.
				var bannerBorder = new Border
				{
					Style = FindResource("GenericBorderAccent") as Style,
					Content = bannerGrid
				};

				var setBannerButton = new ContentButton { HeightRequest = 80, WidthRequest = 200 };
				// Inside an item template the binding context is the item, so page commands are
				// reached by walking up to the nearest ContentPage and reading its BindingContext;
				// the "." parameter binding hands the row's item to the command.
				setBannerButton.SetBinding(ContentButton.CommandProperty, CreatePageCommandBinding("BindingContext.SetImageCommand"));
				setBannerButton.SetBinding(ContentButton.CommandParameterProperty, ".");
				setBannerButton.Content = bannerBorder;

				var saveButton = new Button { Text = "Save", WidthRequest = 100 };
				saveButton.SetBinding(Button.CommandProperty, CreatePageCommandBinding("BindingContext.SaveNewBannerCommand"));
				saveButton.SetBinding(Button.CommandParameterProperty, ".");

				var cancelButton = new Button { Text = "Cancel", WidthRequest = 100 };
				cancelButton.SetBinding(Button.CommandProperty, CreatePageCommandBinding("BindingContext.CancelNewBannerCommand"));
				cancelButton.SetBinding(Button.CommandParameterProperty, ".");

				var newBannerActions = new HorizontalStackLayout();
				// Save and Cancel show only while the item reports a pending new banner.
				newBannerActions.SetBinding(VisualElement.IsVisibleProperty, nameof(AdminKollectionSet.HasNewBanner));
				newBannerActions.Children.Add(saveButton);
				newBannerActions.Children.Add(cancelButton);

				var bannerColumn = new VerticalStackLayout { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };
				bannerColumn.Children.Add(new Label { FontSize = 10, Text = "Set Banner" });
				bannerColumn.Children.Add(setBannerButton);
				bannerColumn.Children.Add(newBannerActions);

				var row = new HorizontalStackLayout();
				row.Children.Add(nameColumn);
				row.Children.Add(enabledSwitch);
				row.Children.Add(descriptionEditor);
				row.Children.Add(datesColumn);
				row.Children.Add(colorsColumn);
				row.Children.Add(bannerColumn);

				// The single 180-unit row fixes each item's height, and Start alignment keeps the
				// grid at the top of its slot.
				var grid = new Grid
				{
					RowDefinitions = new RowDefinitionCollection(new RowDefinition(new GridLength(180))),
					VerticalOptions = LayoutOptions.Start
				};
				grid.Children.Add(row);
				return grid;
			}

			private static View CreateColorEditor(string caption, string placeholder, string argbPath, string argbTextPath)
			{
				var swatch = new Button { CornerRadius = 8, WidthRequest = 35 };
				// The converter turns the bound ARGB value into the swatch's colour; the border
				// colour is a dynamic resource, so it follows later changes to the Primary
				// resource.
				swatch.SetBinding(VisualElement.BackgroundColorProperty, new Binding(argbPath, converter: new ArgbToColorConverter()));
				swatch.SetDynamicResource(Button.BorderColorProperty, "Primary");

				var valueEntry = new Entry { Placeholder = placeholder, WidthRequest = 120 };
				valueEntry.SetBinding(Entry.TextProperty, argbTextPath);

				var inputs = new HorizontalStackLayout { HeightRequest = 35, Spacing = 5 };
				inputs.Children.Add(swatch);
				inputs.Children.Add(valueEntry);

				var editor = new VerticalStackLayout { Spacing = 2 };
				editor.Children.Add(new Label { FontSize = 10, Text = caption });
				editor.Children.Add(inputs);
				return editor;
			}

			private static Binding CreatePageCommandBinding(string path)
			{
				// FindAncestor with a type matches the nearest ancestor of that type, skipping the
				// templated item's own context.
				return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage)));
			}

			private object FindResource(string key)
			{
				// Page resources take priority over application resources, and each lookup is
				// skipped when its owner is null.
				if (root != null && root.Resources.TryGetValue(key, out var value))
				{
					return value;
				}
				if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				{
					return value;
				}
				return null;
			}
		}
	}
}
