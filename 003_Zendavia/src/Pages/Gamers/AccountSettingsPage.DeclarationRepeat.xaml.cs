using Zendavia.ViewModels.Gamers;
using Microsoft.Maui.Media;

namespace Zendavia.Pages.Gamers;

public partial class AccountSettingsPage : Controls.Layout.CoreContentPage
{
}
