/*
 * Builds the row template for completed uploads: a styled border wrapping a grid, whose horizontal
 * stack holds one fixed-width label per upload field, each bound to that field. Style and
 * background color come from a lookup that checks the page's resources before the application's.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.Transfers;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages;

public partial class TransferPage : CoreContentPage
{
    private DataTemplate CreateCompletedUploadItemTemplate()
    {
        // The factory runs each time the template creates a row, so each item gets its own views.
        return new DataTemplate(() =>
        {
            var border = new Border();
            border.SetValue(VisualElement.StyleProperty, FindStaticResource("RoundedBorderTransparent"));

            var grid = new Grid { Margin = new Thickness(0, 2) };
            grid.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("Foundation"));

            var horizontalStackLayout = new HorizontalStackLayout();
            horizontalStackLayout.Children.Add(CreateColumnLabel(nameof(UploadItem.Id)));
            horizontalStackLayout.Children.Add(CreateColumnLabel(nameof(UploadItem.Type)));
            horizontalStackLayout.Children.Add(CreateColumnLabel(nameof(UploadItem.Name)));
            horizontalStackLayout.Children.Add(CreateColumnLabel(nameof(UploadItem.FileSize)));
            // Only the completion time is set to one-way binding; the other labels keep the
            // default mode.
            horizontalStackLayout.Children.Add(CreateColumnLabel(nameof(UploadItem.CompletedDateTime), BindingMode.OneWay));

            grid.Children.Add(horizontalStackLayout);
            border.Content = grid;
            return border;
        });
    }

    private static Label CreateColumnLabel(string path, BindingMode mode = BindingMode.Default)
    {
        // The fixed width keeps columns lined up across rows, since each row has its own stack.
        var label = new Label { WidthRequest = 200 };
        label.SetBinding(Label.TextProperty, new Binding(path, mode));
        return label;
    }

    private object FindStaticResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }
        // A missing key yields null, which the callers pass straight to SetValue.
        return null;
    }
}
