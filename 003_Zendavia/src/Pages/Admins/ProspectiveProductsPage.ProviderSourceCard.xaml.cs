/*
 * Builds the item template for a card that shows one external provider game source on the
 * prospective products page. Each card is a thin border around a fixed 250 by 95 grid. Its labels
 * and check boxes bind by property name to AdminExternalProviderGameSource, so each item's binding
 * context must have those properties. The border colour comes from FindResource, which checks the
 * page's resources before the application's. The grid has no row or column definitions, so every
 * child sits in the same cell and is placed by top margins and alignment.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{
    private DataTemplate CreateExternalProviderGameSourceTemplate()
    {
        // The factory runs each time the template is instantiated, so each card gets its own
        // controls and bindings rather than sharing one tree.
        return new DataTemplate(() =>
        {
            var border = new Border
            {
                StrokeThickness = 1d,
            };
            // The stroke is set once when the card is built, so a later change to the "Background"
            // resource does not reach existing cards; if neither dictionary has the key, the value
            // set is null.
            border.SetValue(Border.StrokeProperty, FindResource("Background"));

            var grid = new Grid
            {
                HeightRequest = 95d,
                WidthRequest = 250d,
            };

            var sourceNameLabel = new Label
            {
                Margin = new Thickness(5d, 0d, 0d, 0d),
                HeightRequest = 30d,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };
            sourceNameLabel.SetBinding(Label.TextProperty, new Binding(nameof(AdminExternalProviderGameSource.SourceName)));
            grid.Children.Add(sourceNameLabel);

            // Shares the top 30-unit band with the name label; end alignment plus a right margin
            // of 5 keeps the date at the right edge without overlapping the name.
            var createdDateLabel = new Label
            {
                Margin = new Thickness(0d, 0d, 5d, 0d),
                HeightRequest = 30d,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };
            createdDateLabel.SetBinding(Label.TextProperty, new Binding(nameof(AdminExternalProviderGameSource.CreatedDateString)));
            grid.Children.Add(createdDateLabel);

            // Top margins of 30 and 60 stack this row and the next below the header band; each row
            // is 35 high, so the second ends at 95, the grid's height.
            var availableRow = new HorizontalStackLayout
            {
                Margin = new Thickness(0d, 30d, 0d, 0d),
                HeightRequest = 35d,
                VerticalOptions = LayoutOptions.Start,
            };
            // Disabled so the box only reflects the bound flag and cannot be toggled by the user.
            var availableCheckBox = new CheckBox
            {
                HeightRequest = 35d,
                IsEnabled = false,
                WidthRequest = 35d,
            };
            availableCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(AdminExternalProviderGameSource.Available)));
            availableRow.Children.Add(availableCheckBox);
            availableRow.Children.Add(new Label
            {
                Text = "Available",
                VerticalOptions = LayoutOptions.Center,
            });
            grid.Children.Add(availableRow);

            var freeToPlayRow = new HorizontalStackLayout
            {
                Margin = new Thickness(0d, 60d, 0d, 0d),
                HeightRequest = 35d,
                VerticalOptions = LayoutOptions.Start,
            };
            var freeToPlayCheckBox = new CheckBox
            {
                HeightRequest = 35d,
                IsEnabled = false,
                WidthRequest = 35d,
            };
            freeToPlayCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(AdminExternalProviderGameSource.FreeToPlay)));
            freeToPlayRow.Children.Add(freeToPlayCheckBox);
            freeToPlayRow.Children.Add(new Label
            {
                Text = "Free To Play",
                VerticalOptions = LayoutOptions.Center,
            });
            grid.Children.Add(freeToPlayRow);

            border.Content = grid;
            return border;
        });
    }

    /// <summary>
    /// Returns the page's own entry for the key first, then the current application's, and null
    /// when neither has it or no application object is set.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        return null;
    }
}
