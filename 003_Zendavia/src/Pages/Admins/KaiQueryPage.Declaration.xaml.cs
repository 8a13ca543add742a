using Zendavia.Controls.Layout;

using Zendavia.Models.Admins;
using Zendavia.Services;
using Zendavia.ViewModels.Admins;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
}
