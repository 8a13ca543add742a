/*
 * Builds, in code, the card shown for one prospective external product: the product's name,
 * external id and source name in a bordered, fixed-size cell, with a button laid over the whole
 * card. Tapping the card runs the page view model's select command with that product.
 */
using Zendavia.Models.Admins;
using Zendavia.ViewModels.Admins;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : Zendavia.Controls.Layout.CoreContentPage
{
    object LoadDataTemplate()
    {
        Border productBorder;
        // Each card gets its own name scope, separate from the page's.
        NameScope.SetNameScope(productBorder = new Border(), new NameScope());
        productBorder.Style = (Style)FindStaticResource("RoundedBorderTransparent");

        var nameLabel = new Label
        {
            LineBreakMode = LineBreakMode.TailTruncation
        };
        nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

        var externalIdValueLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End
        };
        externalIdValueLabel.SetBinding(Label.TextProperty, new Binding("ExternalId"));

        // Both labels share the grid's single default cell; the caption stays at the start while
        // the End-aligned value sits at the right of the same row.
        var externalIdGrid = new Grid
        {
            Children =
            {
                new Label { Text = "External Id:" },
                externalIdValueLabel
            }
        };

        var sourceValueLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End
        };
        sourceValueLabel.SetBinding(Label.TextProperty, new Binding("ProductSourceName"));
        // A dynamic resource lets the text colour follow later changes to "Primary".
        sourceValueLabel.SetDynamicResource(Label.TextColorProperty, "Primary");

        var sourceGrid = new Grid
        {
            Children =
            {
                new Label { Text = "Source:" },
                sourceValueLabel
            }
        };

        var detailsLayout = new VerticalStackLayout
        {
            Margin = new Thickness(10, 0, 10, 0),
            VerticalOptions = LayoutOptions.Center,
            Children =
            {
                nameLabel,
                externalIdGrid,
                sourceGrid
            }
        };

        var selectButton = new Button();
        // The card's binding context is the product, so the command is looked up on the binding
        // context of the nearest ContentPage ancestor.
        selectButton.SetBinding(Button.CommandProperty, new Binding(
            "BindingContext.SelectProspectiveExternalProviderProductCommand",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
        // "." passes the whole bound product as the command parameter.
        selectButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
        selectButton.Style = (Style)FindStaticResource("GenericButtonTransparentCover");

        // The button is added after the details in the same cell, so it is drawn on top and takes
        // taps anywhere on the card.
        productBorder.Content = new Grid
        {
            HeightRequest = 60,
            WidthRequest = 384,
            Children =
            {
                detailsLayout,
                selectButton
            }
        };
        return productBorder;
    }
}
