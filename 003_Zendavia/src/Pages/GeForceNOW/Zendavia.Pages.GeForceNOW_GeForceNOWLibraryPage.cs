/*
 * Builds the content for a saved-filter template: a GameFilterControl whose Filter property is
 * bound to its binding context.
 */
namespace Zendavia.Pages.GeForceNOW;

using Zendavia.Controls;
using Zendavia.Filtering;
using Microsoft.Maui.Controls;

public partial class GeForceNOWLibraryPage : Zendavia.Controls.Layout.CoreContentPage
{
    private sealed partial class SavedFilterTemplate
    {
        internal object LoadDataTemplate()
        {
            var gameFilterControl = new GameFilterControl();
            // The lambda returns its argument unchanged, so Filter receives the whole
            // SavedFilterBinding context rather than one of its properties.
            gameFilterControl.SetBinding(GameFilterControl.FilterProperty, static (SavedFilterBinding filter) => filter);
            return gameFilterControl;
        }
    }
}
