/*
 * Builds the transfers page, binds it to the shell's transfers view model, and builds in code the
 * row layout for one download item. Each row is a rounded border around a grid with three
 * fixed-width labels, bound to the item's type, name and file size, and a right-aligned close
 * button. The button takes its command from the page's binding context and its parameter from the
 * row's own item, so cancelling a row passes that item to the view model.
 */
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Models.Transfers;

namespace Zendavia.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferPage : CoreContentPage
{
    public TransferPage()
    {
        // Runs before BindingContext is assigned so that the elements declared in XAML exist when
        // their bindings resolve against the view model.
        InitializeComponent();
        // The row template's ancestor binding reads CancelDownloadCommand through this context, so
        // the view model assigned here must expose that command.
        BindingContext = SomeApplication.Instance.Shell.TransfersViewModel;

        // Disables the shell back button for this page.
        BackButtonBehavior = new()
        {
            IsEnabled = false
        };
    }

    /// <summary>
    /// Each call builds a new element tree, so rows never share views.
    /// </summary>
    private object LoadDataTemplate()
    {
        Border rootElement = new()
        {
            Style = this.GetResource<Style>("RoundedBorderTransparent"),
            Content = new Grid()
            {
                Margin = new(
                    horizontal: 0,
                    vertical: 2),
                BackgroundColor = this.GetResource<Color>("Foundation"),
                Children =
                {
                    new HorizontalStackLayout()
                    {
                        // Every label requests a width of 200, so the three columns line up across
                        // rows whatever the text lengths.
                        Children =
                        {
                            new Label()
                            {
                                Style = this.GetResource<Style>("GenericLabelPlain"),
                                VerticalTextAlignment = TextAlignment.Center,
                                WidthRequest = 200,
                            }.Bind(Label.TextProperty,
                                getter: static (DownloadItem item) => item.Type,
                                getterArguments: nameof(DownloadItem.Type)),

                            new Label()
                            {
                                Style = this.GetResource<Style>("GenericLabelPlain"),
                                VerticalTextAlignment = TextAlignment.Center,
                                WidthRequest = 200,
                            }.Bind(Label.TextProperty,
                                getter: static (DownloadItem item) => item.Name,
                                getterArguments: nameof(DownloadItem.Name)),

                            new Label()
                            {
                                Style = this.GetResource<Style>("GenericLabelPlain"),
                                VerticalTextAlignment = TextAlignment.Center,
                                WidthRequest = 200,
                            }.Bind(Label.TextProperty,
                                getter: static (DownloadItem item) => item.FileSize,
                                getterArguments: nameof(DownloadItem.FileSize)),
                        },
                    },
                    new HorizontalStackLayout()
                    {
                        HorizontalOptions = LayoutOptions.End,
                        Children =
                        {
                            new ContentButton()
                            {
                                // The command is found by walking up to the enclosing ContentPage,
                                // because the row's own binding context is a DownloadItem, not the
                                // view model. The parameter binding with path "." passes that
                                // DownloadItem itself.
                                Content = new TogglableImage()
                                {
                                    Style = this.GetResource<Style>("FocusableToggleableImage"),
                                    HeightRequest = 16,
                                    WidthRequest = 16,
                                    Source = "close.png",
                                },
                            }.Bind(ContentButton.CommandProperty,
                                source: RelativeBindingSource.FindAncestor(typeof(ContentPage)),
                                path: "BindingContext.CancelDownloadCommand")
                            .Bind(ContentButton.CommandParameterProperty,
                                getter: static (DownloadItem item) => item,
                                path: "."),
                        },
                    },
                },
            },
        };
        // Returns the border as the root of the row.
        return rootElement;
    }
}
