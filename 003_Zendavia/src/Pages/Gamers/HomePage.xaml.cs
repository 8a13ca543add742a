using CommunityToolkit.Maui.Core;
using Bugsnag;
using Zendavia.Models.PageInformation;
using Zendavia.ViewModels.Gamers;
using Zendavia.Controls.Layout;
using Mp = Microsoft.Maui.Platform;
using Microsoft.UI.Xaml;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Pages.Gamers;

/// <summary>The landing page for gamers.</summary>
public partial class HomePage : CoreContentPage, IPageWithInformation
{
}
