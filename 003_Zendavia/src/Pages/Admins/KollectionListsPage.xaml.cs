/*
 * Builds, in code, the row template for a list of admin collection items, where each row shows
 * sort buttons, the sort order, an editable name, the game count, a variant picker and four
 * toggles. Item fields bind straight to each row's item. The sort buttons reach up to the page for
 * their commands and pass the row's item along. FindStyle supplies styles from page or application
 * resources.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Zendavia.ViewModels.Admins;
using Microsoft.Maui.Controls.Shapes;
using SimpleToolkit.SimpleShell;

namespace Zendavia.Pages.Admins;

public partial class KollectionListsPage : CoreContentPage
{
    private DataTemplate CreateKollectionListTemplate()
    {
        // The factory runs once per displayed item, so each row gets its own controls, and its
        // binding context is that row's item.
        return new DataTemplate(() =>
        {
            // The single 35-unit row fixes every item's height, and Start alignment keeps the row
            // from stretching.
            var rowGrid = new Grid
            {
                RowDefinitions = { new RowDefinition(new GridLength(35)) },
                VerticalOptions = LayoutOptions.Start
            };

            var row = new HorizontalStackLayout();

            row.Children.Add(CreateSortButton("chevron_up.png", "BindingContext.SortOrderDownCommand"));
            row.Children.Add(CreateSortButton("chevron_down.png", "BindingContext.SortOrderUpCommand"));

            var sortOrderLabel = new Label
            {
                Style = FindStyle("GenericLabelPlain"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30
            };
            sortOrderLabel.SetBinding(Label.TextProperty, nameof(AdminKollectionList.SortOrder));
            row.Children.Add(sortOrderLabel);

            var nameEntry = new Entry
            {
                HeightRequest = 20,
                WidthRequest = 250
            };
            nameEntry.SetBinding(Entry.TextProperty, nameof(AdminKollectionList.Name));
            row.Children.Add(nameEntry);

            var gameCountLabel = new Label
            {
                Margin = new Thickness(10, 0, 0, 0),
                Style = FindStyle("GenericLabelPlain"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 90
            };
            gameCountLabel.SetBinding(Label.TextProperty, nameof(AdminKollectionList.GameCount));
            row.Children.Add(gameCountLabel);

            var variantPicker = new Picker
            {
                Margin = new Thickness(0, 0, 10, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 100
            };
            variantPicker.SetBinding(Picker.ItemsSourceProperty, nameof(AdminKollectionList.Variants));
            // The picker shows the item whose value in Variants equals VariantString, so that
            // value must appear in Variants for a selection to show.
            variantPicker.SetBinding(Picker.SelectedItemProperty, nameof(AdminKollectionList.VariantString));
            row.Children.Add(variantPicker);

            var enabledSwitch = new Switch { WidthRequest = 100 };
            enabledSwitch.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.Enabled));
            row.Children.Add(enabledSwitch);

            var featuredSwitch = new Switch { Margin = new Thickness(10, 0, 0, 0), WidthRequest = 50 };
            featuredSwitch.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.Featured));
            row.Children.Add(featuredSwitch);

            var trendingSwitch = new Switch { Margin = new Thickness(10, 0, 0, 0), WidthRequest = 50 };
            trendingSwitch.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.Trending));
            row.Children.Add(trendingSwitch);

            var plusSwitch = new Switch { Margin = new Thickness(10, 0, 0, 0), WidthRequest = 50 };
            plusSwitch.SetBinding(Switch.IsToggledProperty, nameof(AdminKollectionList.ZendaviaPlus));
            row.Children.Add(plusSwitch);

            rowGrid.Children.Add(row);
            return rowGrid;
        });
    }

    /// <summary>
    /// The image and the transparent button share one 30×30 cell, and the button is added last so
    /// it lies on top and takes the taps.
    /// </summary>
    private Grid CreateSortButton(string imageFile, string commandPath)
    {
        var buttonGrid = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(new GridLength(30)) },
            RowDefinitions = { new RowDefinition(new GridLength(30)) }
        };

        buttonGrid.Children.Add(new Image { Source = ImageSource.FromFile(imageFile) });

        var button = new Button { Style = FindStyle("TransparentButtonPageWide") };
        // The path starts with BindingContext because the source is the nearest ContentPage
        // ancestor, not the row item, so the command is read from the page's view model.
        button.SetBinding(Button.CommandProperty, new Binding(commandPath,
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
        // "." passes the row's own item as the parameter, which tells the page command which row
        // to move.
        button.SetBinding(Button.CommandParameterProperty, new Binding("."));
        buttonGrid.Children.Add(button);

        return buttonGrid;
    }

    /// <summary>
    /// Page resources win over application resources; a value under the key that isn't a Style
    /// gives null, as does a missing key.
    /// </summary>
    private Style? FindStyle(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value as Style;
        if (Application.Current is not null && Application.Current.Resources.TryGetValue(key, out value))
            return value as Style;
        return null;
    }
}
