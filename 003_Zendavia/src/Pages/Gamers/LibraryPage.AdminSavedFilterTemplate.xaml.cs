/*
 * Builds the item template LibraryPage uses for admin saved filters, turning each
 * SavedFilterBinding into a clickable AdminGameFilterControl.
 */
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Filtering;
using Zendavia.Models.PageInformation;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

public partial class LibraryPage : CoreContentPage, IPageWithInformation
{
    /// <summary>
    /// Static, so all pages share one template, but the factory runs for each item and builds a
    /// fresh control.
    /// </summary>
    private static readonly DataTemplate AdminSavedFilterTemplate = new(() =>
    {
        var filterControl = new AdminGameFilterControl();
        // A click runs the item's MainCommand and passes that item's Filter as its parameter.
        filterControl.SetBinding(ContentButton.CommandProperty, static (SavedFilterBinding binding) => binding.MainCommand);
        filterControl.SetBinding(ContentButton.CommandParameterProperty, static (SavedFilterBinding binding) => binding.Filter);
        return filterControl;
    });
}
