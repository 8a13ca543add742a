/*
 * Builds a data template that shows each Developer's name as bold, word-wrapped text in a 250-wide
 * padded grid framed by a bordered outline.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{
    /// <summary>
    /// The factory runs once per realized item, so every item gets its own label, grid and border.
    /// </summary>
    private static DataTemplate CreateDeveloperTemplate() => new(() =>
    {
        var label = new Label
        {
            Margin = new Thickness(5, 0, 0, 0),
            LineBreakMode = LineBreakMode.WordWrap,
            VerticalOptions = LayoutOptions.Center,
        };
        label.SetDynamicResource(VisualElement.StyleProperty, "GenericLabelPlainBold");
        // The typed binding expects each item's binding context to be a Developer.
        label.SetBinding(Label.TextProperty, static (Developer developer) => developer.Name);

        var grid = new Grid
        {
            Padding = new Thickness(2),
            WidthRequest = 250,
        };
        grid.Children.Add(label);

        var border = new Border
        {
            StrokeThickness = 1,
            Content = grid,
        };
        // As a dynamic resource, the stroke follows later changes to the "Background" resource.
        border.SetDynamicResource(Border.StrokeProperty, "Background");

        return border;
    });
}
