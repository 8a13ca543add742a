/*
 * Defines the admin page for prospective products for import and builds, in code, the card that
 * shows each item. LoadDataTemplate returns a DataTemplate whose factory makes a bordered card
 * with labels and check boxes. Those controls bind to an AdminExternalProviderGameSource that is
 * the card's binding context.
 */
using Bugsnag;
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Maui.Views;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Zendavia.Models.Analytics;
using Zendavia.Services;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{
    public ProspectiveProductsPage() : base()
    {
        // Loads the XAML-declared part of this partial class before the title is set.
        InitializeComponent();
        Title = "Prospective Products for Import";
    }

    /// <summary>
    /// Each card shows the source name at top left and the created-date string at top right. Two
    /// read-only flags sit beneath them.
    /// </summary>
    private DataTemplate LoadDataTemplate()
    {
        // The factory runs once per item the template creates, so each card gets its own control
        // instances instead of sharing one tree.
        DataTemplate template = new(() =>
        {
            // All children share the Grid's single cell and are placed by top margins. Both labels
            // fill 0–30, Available fills 30–65 and Free To Play fills 60–95, overlapping by 5 and
            // ending at the 95 height request. The check boxes bind both ways but are disabled, so
            // they only display the flags.
            Border border = new Border()
                .Stroke(StaticResource.Background)
                .StrokeThickness(1)
                .Content(new Grid
                {
                    HeightRequest = 95,
                    WidthRequest = 250,
                }
                .Children(
                    new Label()
                        .Margin(5, 0, 0, 0)
                        .Height(30)
                        .Bind(Label.TextProperty, static (AdminExternalProviderGameSource x) => x.SourceName)
                        .VerticalOptions(LayoutOptions.Start)
                        .VerticalTextAlignment(TextAlignment.Center),
                    new Label()
                        .Margin(0, 0, 5, 0)
                        .Height(30)
                        .TextEnd()
                        .Bind(static (AdminExternalProviderGameSource x) => x.CreatedDateString)
                        .VerticalOptions(LayoutOptions.Start)
                        .VerticalTextAlignment(TextAlignment.Center),
                    new HorizontalStackLayout()
                        .Margin(0, 30, 0, 0)
                        .Height(35)
                        .VerticalOptions(LayoutOptions.Start)
                    .Children(
                        new CheckBox()
                            .Height(35)
                            .Bind(
                                static (AdminExternalProviderGameSource x) => x.Available,
                                static (x, value) => x.Available = value
                            )
                            .IsEnabled(false)
                            .Width(35),
                        new Label()
                            .Text("Available")
                            .VerticalOptions(LayoutOptions.Center)
                    ),
                    new HorizontalStackLayout()
                        .Margin(0, 60, 0, 0)
                        .Height(35)
                        .VerticalOptions(LayoutOptions.Start)
                    .Children(
                        new CheckBox()
                            .Height(35)
                            .Bind(
                                static (AdminExternalProviderGameSource x) => x.FreeToPlay,
                                static (x, value) => x.FreeToPlay = value
                            )
                            .IsEnabled(false)
                            .Width(35),
                        new Label()
                            .Text("Free To Play")
                            .VerticalOptions(LayoutOptions.Center)
                    )
                )
            );
            // The border is the template's root, so the item becomes the binding context for every
            // nested binding.
            return border;
        });
        return template;
    }
}
