/*
 * Builds the visual template for one row of a review list, showing a product name, a stem and a
 * status line for each item. Each row binds to an item that exposes a nested Source object and its
 * own State and Generation values.
 */
namespace Zendavia.Pages.Admins;

using Zendavia.Controls.Layout;
using Zendavia.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Hosting;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AdminReframeReviewPage : CoreContentPage
{
    public AdminReframeReviewPage()
    {
        // Loads the page's compiled XAML so its declared elements exist before the page is used.
        InitializeComponent();
    }

    private static DataTemplate CreateRenderTemplate()
    {
        // The factory runs once for each row, so every row gets its own set of controls and
        // bindings.
        return new DataTemplate(() =>
        {
            var productLabel = new Label { FontAttributes = FontAttributes.Bold };
            // Binding paths resolve against the row's item, so this reads ProductName from the
            // item's Source object.
            productLabel.SetBinding(Label.TextProperty, new Binding("Source.ProductName"));

            var stemLabel = new Label { FontSize = 12, Opacity = 0.7 };
            stemLabel.SetBinding(Label.TextProperty, new Binding("Source.Stem"));

            var stateSpan = new Span();
            stateSpan.SetBinding(Span.TextProperty, new Binding("State"));

            var generationSpan = new Span();
            generationSpan.SetBinding(Span.TextProperty, new Binding("Generation"));

            var statusText = new FormattedString();
            statusText.Spans.Add(stateSpan);
            // The fixed separator sits between the two bound spans, so State "Pending" with
            // Generation 3 reads "Pending - generation 3".
            statusText.Spans.Add(new Span { Text = " - generation " });
            statusText.Spans.Add(generationSpan);

            var statusLabel = new Label
            {
                FontSize = 12,
                Opacity = 0.7,
                FormattedText = statusText
            };

            var layout = new VerticalStackLayout
            {
                Padding = new Thickness(10),
                Spacing = 2
            };
            // The order of these additions sets the top-to-bottom order of the row.
            layout.Children.Add(productLabel);
            layout.Children.Add(stemLabel);
            layout.Children.Add(statusLabel);

            return layout;
        });
    }
}
