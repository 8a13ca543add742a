/*
 * Builds the MAUI row template for each admin query item in KaiQueryPage. The three buttons take
 * their commands from the given view model and pass the row's own item as the parameter, while the
 * entries and check box edit that item's fields through two-way bindings.
 */
using Bugsnag;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Controls.Layout;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Admins;
using Zendavia.Models.Admins;
using SkiaSharp;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
    /// <summary>
    /// The factory lambda runs once per rendered row, and every row captures the same view model
    /// instance.
    /// </summary>
    internal static DataTemplate CreateEnabledQueryTemplate(KaiQueryViewModel viewModel) => new(() =>
    {
        var imageButton = new Button { Text = "Image" };
        // The explicit source makes the command come from the view model rather than from the
        // row's binding context, and the "." parameter sends the bound row item itself.
        imageButton.SetBinding(Button.CommandProperty, new Binding(nameof(KaiQueryViewModel.ImageQueryClickedCommand), source: viewModel));
        imageButton.SetBinding(Button.CommandParameterProperty, ".");

        var sortDownButton = new Button { Text = "▼" };
        sortDownButton.SetBinding(Button.CommandProperty, new Binding(nameof(KaiQueryViewModel.SortOrderDownCommand), source: viewModel));
        sortDownButton.SetBinding(Button.CommandParameterProperty, ".");

        var sortUpButton = new Button { Text = "▲" };
        sortUpButton.SetBinding(Button.CommandProperty, new Binding(nameof(KaiQueryViewModel.SortOrderUpCommand), source: viewModel));
        sortUpButton.SetBinding(Button.CommandParameterProperty, ".");

        var sortOrderEntry = new Entry { Keyboard = Keyboard.Numeric };
        // Two-way binding writes typed text straight back into the item's sort order.
        sortOrderEntry.SetBinding(Entry.TextProperty, nameof(AdminKaiQuery.SortOrder), BindingMode.TwoWay);

        var imageEntry = new Entry { Placeholder = "Image" };
        imageEntry.SetBinding(Entry.TextProperty, nameof(AdminKaiQuery.Image), BindingMode.TwoWay);

        var titleEntry = new Entry { Placeholder = "Title" };
        titleEntry.SetBinding(Entry.TextProperty, nameof(AdminKaiQuery.Title), BindingMode.TwoWay);

        var queryEntry = new Entry { Placeholder = "Query" };
        queryEntry.SetBinding(Entry.TextProperty, nameof(AdminKaiQuery.Query), BindingMode.TwoWay);

        var enabledCheckBox = new CheckBox();
        enabledCheckBox.SetBinding(CheckBox.IsCheckedProperty, nameof(AdminKaiQuery.Enabled), BindingMode.TwoWay);

        // The row's left-to-right order follows the order of the children list, with 8 units of
        // spacing between them.
        return new HorizontalStackLayout
        {
            Spacing = 8,
            Children =
            {
                imageButton,
                sortDownButton,
                sortUpButton,
                sortOrderEntry,
                imageEntry,
                titleEntry,
                queryEntry,
                enabledCheckBox,
            },
        };
    });
}
