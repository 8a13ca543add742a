using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
}
