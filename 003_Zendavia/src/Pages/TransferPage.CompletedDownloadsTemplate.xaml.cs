/*
 * Styles the transfer page and gives CompletedDownloadsList a data template that turns each item
 * into a bordered row of four labels. The page picks up its look from the "Foundation" dynamic
 * resource. Each row is built fresh by the template's factory, which looks up its styles and color
 * by key. The row's labels bind to the Type, Name, FileSize and CompletedDateTime properties of
 * that row's item.
 */
using Zendavia.Controls.Layout;
using Zendavia.Extensions;
using Zendavia.Controls;
using Zendavia.Models.Transfers;

namespace Zendavia.Pages;

public partial class TransferPage : CoreContentPage
{
    /// <summary>
    /// The page's look and its completed downloads' rows; the constructor calls it once the XAML
    /// has loaded.
    /// </summary>
    private void LoadCompletedDownloadsTemplate()
    {
        // Dynamic resources follow later changes to the resource dictionary, so replacing
        // "Foundation" at runtime restyles the page; the static lookups below take their value
        // only when each row is built.
        this.SetDynamicResource(StyleProperty, "Foundation");
        this.SetDynamicResource(BackgroundColorProperty, "Foundation");
        
        // The factory runs once for each item the bindable layout shows, so no two rows share
        // controls.
        BindableLayout.SetItemTemplate(CompletedDownloadsList, new DataTemplate(() =>
        {
            Border border = new ()
            {
                Style = (Style)FindStaticResource("RoundedBorderTransparent"),
            };
            
            // A vertical margin of 2 on every row leaves 4 units between adjacent rows.
            Grid grid = new()
            {
                Margin = new Thickness(0, 2),
                BackgroundColor = (Color)FindStaticResource("Foundation"),
            };
            
            // Four labels at 200 each make every row request 800 units of width, and the
            // horizontal stack does not wrap them.
            HorizontalStackLayout stackLayout = new();

            Label typeLabel = new()
            {
                Style = (Style)FindStaticResource("GenericLabelPlain"),
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 200,
            };
            // The binding path is only the property name and has no source, so it resolves against
            // whatever item becomes the row's binding context.
            typeLabel.SetBinding(Label.TextProperty, new Binding(nameof(DownloadItem.Type)));
            stackLayout.Children.Add(typeLabel);
            
            Label nameLabel = new()
            {
                Style = (Style)FindStaticResource("GenericLabelPlain"),
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 200,
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding(nameof(DownloadItem.Name)));
            stackLayout.Children.Add(nameLabel);
            
            Label sizeLabel = new()
            {
                Style = (Style)FindStaticResource("GenericLabelPlain"),
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 200,
            };
            sizeLabel.SetBinding(Label.TextProperty, new Binding(nameof(DownloadItem.FileSize)));
            stackLayout.Children.Add(sizeLabel);
            
            Label completedDateTimeLabel = new()
            {
                Style = (Style)FindStaticResource("GenericLabelPlain"),
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 200,
            };
            // With no converter or string format, the label shows the value's default string form.
            completedDateTimeLabel.SetBinding(Label.TextProperty, new Binding(nameof(DownloadItem.CompletedDateTime)));
            stackLayout.Children.Add(completedDateTimeLabel);
            
            grid.Children.Add(stackLayout);
            
            border.Content = grid;
            
            return border;
        }));
    }
}
