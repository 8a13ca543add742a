/*
 * Builds the visual tree for one developer cell in code: a bordered grid of fixed width holding a
 * single bold label bound to the developer's name. The border colour and the label style come from
 * FindResource, which searches the elements in parentValues in order and then falls back to the
 * application's resources. Set parentValues before calling LoadDataTemplate if those elements'
 * resources should take precedence.
 */
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.Models.Search.Gamers;
using Markdig;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Media;
using SimpleToolkit.SimpleShell;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{
    private sealed partial class TemplateFactory
    {
        internal sealed partial class DeveloperCellTemplate
        {
            /// <summary>The elements whose resources are searched before the application's.</summary>
            internal object[] parentValues = [];

            /// <summary>
            /// Each call builds new elements, so no two cells share a Border, Grid or Label.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var label = new global::Microsoft.Maui.Controls.Label();
                var grid = new global::Microsoft.Maui.Controls.Grid();
                var border = new global::Microsoft.Maui.Controls.Border();

                // The resource is looked up once at build time and is not a dynamic reference, so
                // changing "Background" later leaves cells that already exist unchanged.
                border.SetValue(
                    global::Microsoft.Maui.Controls.Border.StrokeProperty,
                    FindResource("Background"));
                border.StrokeThickness = 1.0;
                grid.Padding = new global::Microsoft.Maui.Thickness(2.0);
                grid.WidthRequest = 250.0;
                label.Margin = new global::Microsoft.Maui.Thickness(5.0, 0.0, 0.0, 0.0);
                label.LineBreakMode = global::Microsoft.Maui.LineBreakMode.TailTruncation;
                label.SetValue(
                    global::Microsoft.Maui.Controls.VisualElement.StyleProperty,
                    FindResource("GenericLabelPlainBold"));
                // The compiled binding reads Name from the cell's BindingContext, which must be a
                // Developer.
                label.SetBinding(
                    global::Microsoft.Maui.Controls.Label.TextProperty,
                    static (global::Zendavia.Models.Developer developer) => developer.Name);
                label.VerticalOptions = global::Microsoft.Maui.Controls.LayoutOptions.Center;
                grid.Children.Add(label);
                border.Content = grid;
                return border;
            }

            private object FindResource(string key)
            {
                // The first match wins, so earlier entries shadow later ones and the application,
                // and entries that are not a VisualElement are skipped.
                foreach (var parent in parentValues)
                {
                    if (parent is global::Microsoft.Maui.Controls.VisualElement element
                        && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                // The ResourceDictionary indexer throws if the key is in none of the searched
                // dictionaries.
                return global::Microsoft.Maui.Controls.Application.Current.Resources[key];
            }
        }
    }
}
