using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Models.Search.Gamers;
using Zendavia.ViewModels;
using LormeDor.Domain;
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
