/*
 * Builds a shared row template for external provider game sources: two labels show the source's
 * name and creation date, and two check boxes show its Available and FreeToPlay flags and write
 * changes back.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{
    /// <summary>
    /// The template object is static, so every page instance shares it, but the factory lambda runs
    /// once for each row it builds, so rows never share controls.
    /// </summary>
    internal static DataTemplate ExternalProviderGameSourceTemplate { get; } = new(static () =>
    {
        var sourceNameLabel = new Label();
        sourceNameLabel.SetBinding(
            Label.TextProperty,
            static (AdminExternalProviderGameSource gameSource) => gameSource.SourceName);

        var createdDateLabel = new Label();
        createdDateLabel.SetBinding(
            Label.TextProperty,
            static (AdminExternalProviderGameSource gameSource) => gameSource.CreatedDateString);

        // TwoWay lets a tick set Available on the bound item, while the labels only display their
        // values.
        var availableCheckBox = new CheckBox();
        availableCheckBox.SetBinding(
            CheckBox.IsCheckedProperty,
            static (AdminExternalProviderGameSource gameSource) => gameSource.Available,
            BindingMode.TwoWay);

        var freeToPlayCheckBox = new CheckBox();
        freeToPlayCheckBox.SetBinding(
            CheckBox.IsCheckedProperty,
            static (AdminExternalProviderGameSource gameSource) => gameSource.FreeToPlay,
            BindingMode.TwoWay);

        // The order of the children sets the left-to-right column order in each row.
        return new HorizontalStackLayout
        {
            Children =
            {
                sourceNameLabel,
                createdDateLabel,
                availableCheckBox,
                freeToPlayCheckBox,
            },
        };
    });
}
