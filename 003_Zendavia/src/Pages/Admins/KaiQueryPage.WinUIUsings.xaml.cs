using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;
using WinRT;
using WinUI = Microsoft.UI.Xaml.Controls;
using XamlToggleSwitch = Microsoft.UI.Xaml.Controls.ToggleSwitch;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
}
