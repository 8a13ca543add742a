using Zendavia.Controls.Layout;
using LormeDor.Focus;
using Microsoft.Extensions.Logging;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
    private sealed partial class KaiQueryState
    {
    }
}
