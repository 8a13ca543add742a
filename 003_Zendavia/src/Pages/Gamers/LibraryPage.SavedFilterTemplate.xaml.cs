/*
 * Gives LibraryPage a DataTemplate that shows each saved filter item as a GameFilterControl.
 */
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Filtering;
using Zendavia.Models.PageInformation;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

public partial class LibraryPage : CoreContentPage, IPageWithInformation
{
    private static DataTemplate CreateSavedFilterTemplate() => new DataTemplate(() =>
    {
        GameFilterControl gameFilterControl = new GameFilterControl();
        // The lambda returns the binding context as is, so Filter gets the whole
        // SavedFilterBinding item, not one of its properties.
        gameFilterControl.SetBinding(GameFilterControl.FilterProperty, static (SavedFilterBinding filter) => filter);
        return gameFilterControl;
    });
}
