using System.Timers;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Zendavia.Services;
using Microsoft.Maui.Controls.Shapes;
using Application = Zendavia.Controls.Layout.Application;
using Grid = Microsoft.Maui.Controls.Grid;
using VerticalStackLayout = Microsoft.Maui.Controls.VerticalStackLayout;

namespace Zendavia.Pages.Admins;

[XamlCompilation( XamlCompilationOptions.Compile )]
public partial class AdminVersioningPage : CoreContentPage
{
}
