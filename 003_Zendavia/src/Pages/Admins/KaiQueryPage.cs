using Zendavia.Controls.Layout;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
    private sealed partial class PageState
    {
    }
}
