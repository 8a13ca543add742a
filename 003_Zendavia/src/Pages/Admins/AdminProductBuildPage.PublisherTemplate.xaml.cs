/*
 * Builds the template for publisher cells: each cell is a bordered, 250-wide grid holding a label
 * bound to the publisher's name. The template's factory reads the LoadDataTemplate getter, so
 * every cell gets its own views, styled from the first merged resource dictionary.
 */
namespace Zendavia.Pages.Admins;

using Zendavia.Controls.Layout;
using Zendavia.Models;
using Microsoft.Maui.Controls.Internals;

public partial class AdminProductBuildPage : CoreContentPage
{
    /// <summary>
    /// Publisher cells of the game cards: the cell below, built once per publisher.
    /// </summary>
    private DataTemplate CreatePublisherTemplate() => new(() => LoadDataTemplate);

    /// <summary>
    /// Load data cell.
    /// </summary>
    public object LoadDataTemplate
    {
        // Each read builds a new control tree, so cells never share views.
        get
        {
            // If the style key is missing, Style is null and the label keeps default styling.
            var label = new Label
            {
                Style = App.Current.Resources.MergedDictionaries.First().TryGetValue("GenericLabelPlainBold", out var styleValue) ? (Style)styleValue : null,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5, 0,0,0),
                LineBreakMode = LineBreakMode.WordWrap,
            };
            // The empty setter makes this one-way, and the handler watches Name on the bound
            // Publisher itself, so renames refresh the label.
            label.SetBinding(Label.TextProperty, new TypedBinding<Publisher, string>(
                i => (
                    i.Name,
                    true
                ),

                (publisher, name) => {}, new Tuple<Func<Publisher, object>, string>[]
                {
                        new (m => m, nameof(Models.Publisher.Name)),
                }));

            // A Color resource is wrapped in a SolidColorBrush; a missing key or any other type
            // leaves no stroke.
            return new Border
            {
                StrokeThickness = 1,

                Stroke = App.Current.Resources.MergedDictionaries.First().TryGetValue("Background", out var stroke)
                    ? stroke as Brush ?? (stroke is Color color ? new SolidColorBrush(color) : null)
                    : null,
                Content = new Grid
                {
                    Padding = new Thickness(2),
                    WidthRequest = 250,
                    Children =
                    {
                        label
                    }
                }
            };
        }
    }
}
