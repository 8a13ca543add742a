using Zendavia.Controls.Layout;
using Zendavia.Services.Admins;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using SimpleToolkit.SimpleShell;
using Zendavia.Pages.Admins.ViewModels;
using Zendavia.Models.Admins;

namespace Zendavia.Pages.Admins;

[XamlFilePath("Pages\\Admins\\AdminProductBuildPage.xaml")]
public partial class AdminProductBuildPage : CoreContentPage
{
}
