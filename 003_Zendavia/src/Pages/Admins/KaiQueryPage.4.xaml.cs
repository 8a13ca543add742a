using Zendavia.Controls.Layout;
using Zendavia.Services.Kai;
using LormeDor.Domain.Data;
using LormeDor.Domain.Data.Model;
using LormeDor.Domain.Helpers;
using LormeDor.Focus;
using Microsoft.Extensions.Logging;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
    private sealed partial class KaiQueryState
    {
    }
}
