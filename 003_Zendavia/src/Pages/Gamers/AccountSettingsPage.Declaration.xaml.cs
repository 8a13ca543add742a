using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.Resources.Strings;
using Zendavia.ViewModels.Gamers;
using Microsoft.Maui.Controls.Shapes;
using WinRT;

namespace Zendavia.Pages.Gamers;

public partial class AccountSettingsPage : CoreContentPage
{
}
