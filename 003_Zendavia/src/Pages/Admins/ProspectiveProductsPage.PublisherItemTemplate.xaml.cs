/*
 * Builds in code the visual tree for one Publisher item: a bordered 250-wide grid holding a single
 * tail-truncated bold label bound to the item's Name. Resources are looked up by key on the owning
 * page first, then on the application.
 */
namespace Zendavia.Pages.Admins;

using Zendavia.Controls.Layout;
using Zendavia.Models;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

public partial class ProspectiveProductsPage : CoreContentPage
{
    private sealed partial class PublisherItemTemplate
    {
        /// <summary>
        /// Page whose resources FindResource searches before the application's.
        /// </summary>
        private readonly ProspectiveProductsPage root;

        public PublisherItemTemplate(ProspectiveProductsPage root)
        {
            this.root = root;
        }

        /// <summary>
        /// Creates fresh controls on each call, so each item gets its own tree, with the Border as
        /// its root.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var label = new Label();
            var grid = new Grid();
            var border = new Border();

            border.SetValue(Border.StrokeProperty, FindResource("Background"));
            border.SetValue(Border.StrokeThicknessProperty, 1d);

            grid.SetValue(Microsoft.Maui.Controls.Layout.PaddingProperty, new Thickness(2d));
            grid.SetValue(VisualElement.WidthRequestProperty, 250d);

            label.SetValue(View.MarginProperty, new Thickness(5d, 0d, 0d, 0d));
            label.SetValue(Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
            label.SetValue(VisualElement.StyleProperty, FindResource("GenericLabelPlainBold"));
            // Binding.Create takes a typed lambda, so the item's BindingContext is expected to be
            // a Publisher.
            label.SetBinding(Label.TextProperty, Binding.Create(static (Publisher item) => item.Name));
            label.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);

            grid.Children.Add(label);
            border.SetValue(Border.ContentProperty, grid);
            return border;
        }

        private object FindResource(string key)
        {
            // A page resource hides an application resource with the same key; if neither has the
            // key, the throw below makes loading the template fail.
            if (root is VisualElement page && page.Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new XamlParseException($"StaticResource not found for key {key}");
        }
    }
}
