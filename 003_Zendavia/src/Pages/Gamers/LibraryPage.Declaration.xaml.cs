using Zendavia;

namespace Zendavia.Pages.Gamers;

public partial class LibraryPage : Zendavia.Controls.Layout.CoreContentPage, Zendavia.Models.PageInformation.IPageWithInformation
{
}
