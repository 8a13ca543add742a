/*
 * Builds, in code, the display card for one AdminGame in the prospective products page. The card
 * is a Border around a single-cell Grid, which holds the cover image, a details stack with the
 * name and four item sections, and a transparent button on top. The sections take their item
 * templates from the owning page, so the page must already have created GamesGrid and its
 * templates before LoadDataTemplate runs. Every binding is relative to the card's BindingContext,
 * which is the game item, except the button's command.
 */
using Zendavia.Models.Admins;
using Zendavia.ViewModels.Admins;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : global::Zendavia.Controls.Layout.CoreContentPage
{
    private sealed partial class GameTemplate
    {
        private readonly ProspectiveProductsPage root;

        /// <summary>
        /// The page reference is kept so that LoadDataTemplate can reuse the page's item templates.
        /// </summary>
        public GameTemplate(ProspectiveProductsPage root)
        {
            this.root = root;
        }

        internal object LoadDataTemplate()
        {
            var border = new Border();
            border.SetValue(VisualElement.StyleProperty, FindResource("RoundedBorderTransparent"));

            var grid = new Grid { Margin = new Thickness(2) };
            grid.SetValue(VisualElement.BackgroundColorProperty, FindResource("Foundation"));

            var cover = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 100
            };
            cover.SetBinding(Image.SourceProperty, nameof(AdminGame.Cover));
            grid.Children.Add(cover);

            // The left margin of 100 matches the cover's WidthRequest, so the text starts just
            // right of the image in the shared grid cell.
            var details = new VerticalStackLayout
            {
                Margin = new Thickness(100, 0, 0, 20),
                Spacing = 2
            };

            var name = new Label
            {
                Margin = new Thickness(5, 5, 0, 0),
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.Start
            };
            name.SetValue(VisualElement.StyleProperty, FindResource("GenericLabelPlainBold"));
            name.SetBinding(Label.TextProperty, nameof(AdminGame.Name));
            details.Children.Add(name);

            // The sections use the page's templates: the XAML source template, and those of .ProviderSourceCard, .DeveloperCellTemplate and .PublisherItemTemplate.
            AddSection(details, "External Products", nameof(AdminGame.ExternalGameSources),
                root.GamesGrid.ActionTemplate!);
            AddSection(details, "External Provider Products", nameof(AdminGame.ExternalProviderGameSources),
                root.CreateExternalProviderGameSourceTemplate());
            AddSection(details, "Developers", nameof(AdminGame.Developers),
                new DataTemplate(new TemplateFactory.DeveloperCellTemplate { parentValues = [root] }.LoadDataTemplate));
            AddSection(details, "Publishers", nameof(AdminGame.Publishers),
                new DataTemplate(new PublisherItemTemplate(root).LoadDataTemplate));

            grid.Children.Add(details);

            // The button is added last to a grid with no rows or columns, so it sits over the
            // whole card and takes taps anywhere on it.
            var select = new Button();
            // The card's own context is the game, so the command is looked up on the nearest
            // ContentPage's BindingContext. The "." parameter passes the game itself.
            select.SetBinding(Button.CommandProperty, new Binding(
                "BindingContext.SelectGameCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            select.SetBinding(Button.CommandParameterProperty, new Binding("."));
            select.SetValue(VisualElement.StyleProperty, FindResource("GenericButtonTransparentCover"));
            grid.Children.Add(select);

            border.Content = grid;
            return border;
        }

        /// <summary>
        /// Appends a header label and a wrapping FlexLayout that repeats itemTemplate for each
        /// element of the collection at itemsPath.
        /// </summary>
        private static void AddSection(VerticalStackLayout details, string header, string itemsPath, DataTemplate itemTemplate)
        {
            details.Children.Add(new Label
            {
                Margin = new Thickness(5, 10, 0, 0),
                Text = header
            });

            var items = new FlexLayout { Margin = new Thickness(10, 0, 0, 0) };
            items.SetBinding(BindableLayout.ItemsSourceProperty, itemsPath);
            BindableLayout.SetItemTemplate(items, itemTemplate);

            var empty = new VerticalStackLayout { WidthRequest = 250 };
            empty.Children.Add(new Label
            {
                Margin = new Thickness(10, 0, 0, 0),
                Text = "NONE",
                WidthRequest = 250
            });
            // BindableLayout shows this "NONE" view when the bound collection is null or empty.
            BindableLayout.SetEmptyView(items, empty);

            details.Children.Add(items);
        }

        /// <summary>
        /// Looks only in the application-wide resources. A missing key or a missing Application
        /// gives null, which leaves the property unstyled.
        /// </summary>
        private static object FindResource(string key) =>
            Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) ? value : null;
    }
}
