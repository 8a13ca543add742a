using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Domain.Analytics;
using Zendavia.Helpers;
using Zendavia.Messages;
using Zendavia.Models.Enums;
using Zendavia.Models.Gamers;
using Zendavia.Models.Messages;
using Zendavia.Models.State;
using Zendavia.Models.Search.Gamers;
using Zendavia.Models.Search.Kreators;
using Zendavia.Services.Feeds;
using Zendavia.Services.Gamers;
using Zendavia.Services.Search;
using Zendavia.Services.State;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Commands;
using Zendavia.ViewModels.Lazys;
using LormeDor.Domain;
using LormeDor.Extensions;
using LormeDor.Helpers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Pages.Gamers;

public partial class GameDetailsPage : CoreContentPage
{
    private sealed partial class bag
    {
    }
}
