/*
 * Builds a data template whose factory makes one four-column grid per item. It binds a game
 * source's name and created date to labels, and its Available and FreeToPlay flags two-way to
 * check boxes.
 */
using Zendavia.Models.Admins;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : Zendavia.Controls.Layout.CoreContentPage
{
    //Row layout for one external provider game source
    private static DataTemplate CreateExternalProviderGameSourceTemplate()
    {
        // The factory runs for each created row, so every row gets its own controls.
        return new DataTemplate(() =>
        {
            var sourceNameLabel = new Label();
            sourceNameLabel.SetBinding(Label.TextProperty, static (AdminExternalProviderGameSource source) => source.SourceName);

            var createdDateLabel = new Label();
            createdDateLabel.SetBinding(Label.TextProperty, static (AdminExternalProviderGameSource source) => source.CreatedDateString);

            var availableCheckBox = new CheckBox();
            // TwoWay writes a tick back into the source's Available property.
            availableCheckBox.SetBinding(CheckBox.IsCheckedProperty, static (AdminExternalProviderGameSource source) => source.Available, BindingMode.TwoWay);

            var freeToPlayCheckBox = new CheckBox();
            freeToPlayCheckBox.SetBinding(CheckBox.IsCheckedProperty, static (AdminExternalProviderGameSource source) => source.FreeToPlay, BindingMode.TwoWay);

            // The auto columns size to their check boxes, and the two star columns split the
            // remaining width equally.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Auto)
                }
            };
            // The column-only overload places each child in row 0.
            grid.Add(sourceNameLabel, 0);
            grid.Add(createdDateLabel, 1);
            grid.Add(availableCheckBox, 2);
            grid.Add(freeToPlayCheckBox, 3);
            return grid;
        });
    }
}
