/*
 * Adds to the partial HomePage class a private sealed nested class that has no members.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
    private sealed class bar
    {
    }
}
