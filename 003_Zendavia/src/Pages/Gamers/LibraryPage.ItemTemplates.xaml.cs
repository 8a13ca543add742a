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

    /// <summary>Item template of the games collection: one library card per game.</summary>
    private sealed class LibraryGameTemplate
    {
        internal LibraryPage root = null!;

        internal object LoadDataTemplate() => LibraryCardTemplate.CreateContent();
    }

    /// <summary>Item template of the saved filters list: one filter control per saved filter.</summary>
    private sealed class SavedFilterTemplate
    {
        internal LibraryPage root = null!;

        internal object LoadDataTemplate() => CreateSavedFilterTemplate().CreateContent();
    }

    /// <summary>
    /// Item template of the suggested filters list: suggested filters apply on a press and have no
    /// delete command, so they show in the admin filter control, which has no delete button.
    /// </summary>
    private sealed class SuggestedFilterTemplate
    {
        internal LibraryPage root = null!;

        internal object LoadDataTemplate() => AdminSavedFilterTemplate.CreateContent();
    }
}
