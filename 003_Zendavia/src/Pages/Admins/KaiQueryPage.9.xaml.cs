using Zendavia.Controls.Layout;

using Zendavia.Exceptions;
using Zendavia.Models.Admins;
using Zendavia.Services;
using Zendavia.Services.Dev;
using Zendavia.Services.Kreators;
using Zendavia.Services.v2;
using Zendavia.ViewModels.Admins;
using Zendavia.ViewModels.Games.Maps;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Kontent;
using Zendavia.ViewModels.Servers;
using Zendavia.ViewModels.Streams;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage
{
}
