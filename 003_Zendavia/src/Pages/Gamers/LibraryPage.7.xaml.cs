using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

public partial class LibraryPage : CoreContentPage, IPageWithInformation
{
    /// <summary>
    /// Shared by every page instance; the factory builds a new card for each item.
    /// </summary>
    private static readonly DataTemplate LibraryCardTemplate = new(() => new LibraryCardLite());
}
