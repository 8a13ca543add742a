using System.Timers;
using Zendavia.Controls.Adaptive;
using Zendavia.Controls.Core.Buttons;
using Zendavia.Controls.Core.Shared;
using Zendavia.Controls.Core.Shared.Effects;
using Zendavia.Controls.Entries;
using Zendavia.Controls.Layout;
using Zendavia.Domains.Dialogs;
using Zendavia.Domains.External;
using Zendavia.Domains.Responses;
using Zendavia.Models.Admins;
using Zendavia.Models.Community.Requests;
using Zendavia.Models.Gamers;
using Zendavia.Services;
using Zendavia.Services.External;
using Microsoft.Maui.Controls.Shapes;
using Application = Zendavia.Controls.Layout.Application;
using Grid = Microsoft.Maui.Controls.Grid;
using VerticalStackLayout = Microsoft.Maui.Controls.VerticalStackLayout;

namespace Zendavia.Pages.Admins;

[XamlCompilation( XamlCompilationOptions.Compile )]
public partial class AdminVersioningPage : CoreContentPage
{
}
