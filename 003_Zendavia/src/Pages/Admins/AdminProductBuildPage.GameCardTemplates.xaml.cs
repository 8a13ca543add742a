/*
 * Builds in code the item template for game cards on the admin product build page. Each card shows
 * a cover, the name and the id, plus lists of external sources, developers and publishers, with a
 * transparent button over the whole card. The card template calls a shared list builder and passes
 * it a template for each kind of item. Styles and colors come from lookups that check the page's
 * resources before the application's. Tapping a card runs SelectGameCommand on the nearest
 * ContentPage's binding context and passes it the game.
 */
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;

namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : CoreContentPage
{
    private DataTemplate CreateGameTemplate()
    {
        // The factory runs once for each item shown, so every card gets its own controls, and its
        // bindings resolve against that item's AdminGame.
        return new DataTemplate(() =>
        {
            var cover = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 100
            };
            cover.SetBinding(Image.SourceProperty, new Binding(nameof(AdminGame.Cover)));

            var nameLabel = new Label
            {
                Margin = new Thickness(5, 5, 0, 0),
                LineBreakMode = LineBreakMode.WordWrap,
                Style = (Style)FindResource("GenericLabelPlainBold"),
                VerticalOptions = LayoutOptions.Start
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding(nameof(AdminGame.Name)));

            var idLabel = new Label
            {
                Margin = new Thickness(5, 0, 0, 0),
                Style = (Style)FindResource("GenericLabelAccentBold")
            };
            idLabel.SetBinding(Label.TextProperty, new Binding(nameof(AdminGame.Id)));

            var idRow = new HorizontalStackLayout
            {
                Margin = new Thickness(5, 2, 0, 0),
                Children =
                {
                    new Label
                    {
                        Style = (Style)FindResource("GenericLabelPlainBold"),
                        Text = "Id: "
                    },
                    idLabel
                }
            };

            // The left margin of 100 matches the cover's WidthRequest of 100. Because all three
            // children share the grid's single cell, this keeps the text to the right of the
            // cover.
            var details = new VerticalStackLayout
            {
                Margin = new Thickness(100, 0, 0, 20),
                Spacing = 2,
                Children =
                {
                    nameLabel,
                    idRow,
                    new Label { Margin = new Thickness(5, 5, 0, 0), Text = "External Games" },
                    CreateItemList(nameof(AdminGame.ExternalGameSources), CreateExternalGameSourceTemplate()),
                    new Label { Margin = new Thickness(5, 10, 0, 0), Text = "Developers" },
                    CreateItemList(nameof(AdminGame.Developers), CreateDeveloperTemplate()),
                    new Label { Margin = new Thickness(5, 10, 0, 0), Text = "Publishers" },
                    CreateItemList(nameof(AdminGame.Publishers), CreatePublisherTemplate())
                }
            };

            // This button is added to the grid last, so it sits on top of the cover and the
            // details in the same cell and takes taps anywhere on the card.
            var selectButton = new Button
            {
                Style = (Style)FindResource("GenericButtonTransparentCover")
            };
            // The button's own binding context is the game, so the command path goes up to the
            // first ancestor ContentPage and reads SelectGameCommand from that page's
            // BindingContext.
            selectButton.SetBinding(Button.CommandProperty, new Binding(
                "BindingContext.SelectGameCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            // The "." path binds the item itself, so the command receives the whole AdminGame.
            selectButton.SetBinding(Button.CommandParameterProperty, new Binding("."));

            var grid = new Grid
            {
                Margin = new Thickness(2),
                Children = { cover, details, selectButton }
            };
            grid.SetValue(VisualElement.BackgroundColorProperty, FindResource("Foundation"));

            return new Border
            {
                Style = (Style)FindResource("RoundedBorderTransparent"),
                Content = grid
            };
        });
    }

    /// <summary>
    /// Binds the FlexLayout's children to the collection at itemsPath on the current item and
    /// builds each child from itemTemplate. When the collection is empty, the "NONE" view is shown
    /// instead.
    /// </summary>
    private static FlexLayout CreateItemList(string itemsPath, DataTemplate itemTemplate)
    {
        var list = new FlexLayout
        {
            Margin = new Thickness(10, 0, 0, 0)
        };
        list.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(itemsPath));
        BindableLayout.SetItemTemplate(list, itemTemplate);
        BindableLayout.SetEmptyView(list, new VerticalStackLayout
        {
            WidthRequest = 250,
            Children =
            {
                new Label
                {
                    Margin = new Thickness(10, 0, 0, 0),
                    Text = "NONE",
                    WidthRequest = 250
                }
            }
        });
        return list;
    }

    /// <summary>
    /// Checks the page's resources first and the application's second. Returns null if neither has
    /// the key or if there is no current application.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        return null;
    }

    private DataTemplate CreateDeveloperTemplate() => new(() =>
    {
        var nameLabel = new Label
        {
            Margin = new Thickness(5, 0, 0, 0),
            LineBreakMode = LineBreakMode.WordWrap,
            Style = (Style?)FindResource("GenericLabelPlainBold"),
            VerticalOptions = LayoutOptions.Center
        };
        // This typed lambda binding expects the item's binding context to be a Developer.
        nameLabel.SetBinding(Label.TextProperty, static (Developer developer) => developer.Name);

        var grid = new Grid
        {
            Padding = new Thickness(2),
            WidthRequest = 250
        };
        grid.Children.Add(nameLabel);

        var border = new Border
        {
            StrokeThickness = 1,
            Content = grid
        };
        border.SetValue(Border.StrokeProperty, FindResource("Background"));

        return border;
    });

    private DataTemplate CreateExternalGameSourceTemplate()
    {
        return new DataTemplate(() =>
        {
            var sourceNameLabel = new Label
            {
                Margin = new Thickness(5, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center
            };
            // Both labels share one grid cell. The date is aligned to the end, so the two labels
            // sit at opposite ends of the 250-wide row.
            sourceNameLabel.SetBinding(Label.TextProperty, static (AdminExternalGameSource source) => source.SourceName);

            var createdDateLabel = new Label
            {
                Margin = new Thickness(0, 0, 5, 0),
                HorizontalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.Center
            };
            createdDateLabel.SetBinding(Label.TextProperty, static (AdminExternalGameSource source) => source.CreatedDateString);

            var border = new Border
            {
                StrokeThickness = 1,
                Content = new Grid
                {
                    HeightRequest = 30,
                    WidthRequest = 250,
                    Children = { sourceNameLabel, createdDateLabel }
                }
            };
            // The stroke is set only when the key is found, so a missing resource leaves the
            // border's default stroke.
            if (TryFindResource("Background", out var stroke))
                border.SetValue(Border.StrokeProperty, stroke);
            return border;
        });
    }

    /// <summary>
    /// Uses the same lookup order as FindResource but reports whether a value was found. The
    /// null-conditional call makes a missing Application yield false instead of throwing.
    /// </summary>
    private bool TryFindResource(string key, out object? value)
    {
        if (Resources.TryGetValue(key, out value))
            return true;
        return Application.Current?.Resources.TryGetValue(key, out value) == true;
    }
}
