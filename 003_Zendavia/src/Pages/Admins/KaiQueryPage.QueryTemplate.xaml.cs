/*
 * Builds the row template for a list of AdminKaiQuery items, showing each query's image, title,
 * enabled switch and query text beside Edit and Delete buttons. Each row's bindings resolve
 * against its own query, while the buttons take their commands from the view model passed in and
 * hand the row's query to them. Rows whose query is disabled are drawn half transparent.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core.Extensions;
using Zendavia.Controls.Layout;
using Zendavia.Extensions;
using Zendavia.Models.Admins;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

/// <summary>
/// View for configuring Kai discovery queries.
/// Allows adding, editing, enabling/disabling, testing, and deleting
/// Kai search queries that are used for post discovery.
/// </summary>
public partial class KaiQueryPage
{
    /// <summary>
    /// The view model is captured by the factory closure, so every row created from this template
    /// shares the same command source.
    /// </summary>
    private static DataTemplate CreateQueryTemplate(KaiQueryViewModel viewModel)
    {
        return new DataTemplate(() =>
        {
            var image = new Image
            {
                WidthRequest = 48,
                HeightRequest = 48,
                Aspect = Aspect.AspectFill
            };
            image.SetBinding(Image.SourceProperty, static (AdminKaiQuery query) => query.Image);

            var title = new Label { FontAttributes = FontAttributes.Bold };
            title.SetBinding(Label.TextProperty, static (AdminKaiQuery query) => query.Title);

            var enabled = new Switch();
            // TwoWay lets the switch write the user's choice back into the query's Enabled value,
            // not just display it.
            enabled.SetBinding(Switch.IsToggledProperty, static (AdminKaiQuery query) => query.Enabled, BindingMode.TwoWay);

            var queryText = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            queryText.SetBinding(Label.TextProperty, static (AdminKaiQuery query) => query.Query);

            var editButton = new Button { Text = "Edit" };
            // An explicit source is needed because the row's binding context is the query, which
            // has no such command.
            editButton.SetBinding(Button.CommandProperty, new Binding("EditQueryCommand", source: viewModel));
            // "." passes the row's whole AdminKaiQuery as the command argument.
            editButton.SetBinding(Button.CommandParameterProperty, ".");

            var deleteButton = new Button { Text = "Delete" };
            deleteButton.SetBinding(Button.CommandProperty, new Binding("DeleteQueryCommand", source: viewModel));
            deleteButton.SetBinding(Button.CommandParameterProperty, ".");

            var header = new HorizontalStackLayout
            {
                Spacing = 8,
                Children = { title, enabled }
            };

            var details = new VerticalStackLayout
            {
                Spacing = 4,
                Children = { header, queryText }
            };

            var actions = new HorizontalStackLayout
            {
                Spacing = 8,
                Children = { editButton, deleteButton }
            };

            // The image and button columns size to content while the star column takes the
            // remaining width, so long query text is tail truncated there.
            var grid = new Grid
            {
                Padding = 8,
                ColumnSpacing = 12,
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                }
            };
            grid.Add(image, 0);
            grid.Add(details, 1);
            grid.Add(actions, 2);

            // Opacity drops to 0.5 only while Enabled is false and reverts when it becomes true.
            grid.Triggers.Add(new DataTrigger(typeof(Grid))
            {
                Binding = BindingBase.Create(static (AdminKaiQuery query) => query.Enabled),
                Value = false,
                Setters =
                {
                    new Setter { Property = VisualElement.OpacityProperty, Value = 0.5 }
                }
            });

            return grid;
        });
    }
}
