/*
 * Builds the row template for the upload list on the transfer page. Each row binds its labels and
 * progress bar to one UploadItem. Its cancel button borrows CancelUploadCommand from the enclosing
 * page and passes along the row's own item.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Extensions;
using Zendavia.Models.Transfers;
using Zendavia.Resources.Strings;
using Zendavia.ViewModels;

namespace Zendavia.Pages;

/// <summary>
/// Page for managing file uploads.
/// Shows progress and allows cancellation.
/// </summary>
public partial class TransferPage : CoreContentPage
{
    /// <summary>
    /// Passing the method rather than a built view makes MAUI call CreateUploadItemView again for
    /// each item, so every row gets its own controls.
    /// </summary>
    DataTemplate CreateCancelableUploadItemTemplate() => new DataTemplate(CreateUploadItemView);

    /// <summary>
    /// Builds one row of the upload list: name, size, progress and a cancel button.
    /// </summary>
    View CreateUploadItemView()
    {
        var nameLabel = new Label
        {
            Style = FindStaticResource("GenericLabelPlain") as Style,
            VerticalTextAlignment = TextAlignment.Center,
            WidthRequest = 200,
        };
        nameLabel.SetBinding(Label.TextProperty, nameof(UploadItem.Name));

        var sizeLabel = new Label
        {
            Style = FindStaticResource("GenericLabelPlain") as Style,
            VerticalTextAlignment = TextAlignment.Center,
            WidthRequest = 200,
        };
        sizeLabel.SetBinding(Label.TextProperty, nameof(UploadItem.FileSize));

        var progressBar = new ProgressBar
        {
            Margin = new Thickness(0, 0, 5, 0),
            HeightRequest = 30,
            HorizontalOptions = LayoutOptions.End,
            WidthRequest = 400,
        };
        // ProgressBar treats the bound value as a fraction from 0 to 1, so 0.25 fills a quarter of
        // the 400-wide bar.
        progressBar.SetBinding(ProgressBar.ProgressProperty, nameof(UploadItem.Progress));
        // A dynamic resource re-reads "Primary" whenever the resource changes, so the bar's colour
        // follows theme switches.
        progressBar.SetDynamicResource(ProgressBar.ProgressColorProperty, "Primary");

        var percentLabel = new Label
        {
            HorizontalTextAlignment = TextAlignment.End,
            VerticalTextAlignment = TextAlignment.Center,
            WidthRequest = 50,
        };
        percentLabel.SetBinding(Label.TextProperty, nameof(UploadItem.ProgressAsPercent));

        var infoLayout = new HorizontalStackLayout();
        infoLayout.Children.Add(nameLabel);
        infoLayout.Children.Add(sizeLabel);
        infoLayout.Children.Add(progressBar);
        infoLayout.Children.Add(percentLabel);

        var closeImage = new TogglableImage
        {
            HeightRequest = 16,
            Source = ImageSource.FromFile("close.png"),
            Style = FindStaticResource("FocusableToggleableImage") as Style,
            WidthRequest = 16,
        };

        var cancelButton = new ContentButton();
        // Inside a row the BindingContext is the UploadItem, so the command is found on the
        // binding context of the nearest ancestor ContentPage.
        cancelButton.SetBinding(ContentButton.CommandProperty, new Binding(
            "BindingContext.CancelUploadCommand",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
        // Binding "." passes the whole UploadItem as the parameter, which tells the command which
        // upload to cancel.
        cancelButton.SetBinding(ContentButton.CommandParameterProperty, new Binding("."));
        cancelButton.SetValue(ContentView.ContentProperty, closeImage);

        var actionLayout = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.End,
        };
        actionLayout.Children.Add(cancelButton);

        // With no rows or columns defined, both layouts share one cell and overlap. The End option
        // on actionLayout places the cancel button at the right edge, over the info row.
        var grid = new Grid
        {
            Margin = new Thickness(0, 2),
            BackgroundColor = FindStaticResource("Foundation") as Color,
        };
        grid.Children.Add(infoLayout);
        grid.Children.Add(actionLayout);

        return new Border
        {
            Style = FindStaticResource("RoundedBorderTransparent") as Style,
            Content = grid,
        };
    }
}
