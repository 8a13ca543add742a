using Zendavia.Controls.Layout;
using Zendavia.Databases;
using Zendavia.Interfaces.Local;
using Zendavia.Pages.Admins.Moderation.Sub;
using Zendavia.ViewModels.Admins;
using Zendavia.ViewModels.Base;
using WinRT;
using WinUI = Microsoft.UI.Xaml.Controls;
using XamlToggleSwitch = Microsoft.UI.Xaml.Controls.ToggleSwitch;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
}
