using CommunityToolkit.Maui.Views;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Core;
using Zendavia.Dialogs.Kore;
using Zendavia.Extensions;
using Zendavia.Models.Assets;
using Zendavia.Models.Kollections;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Types;
using Zendavia.Pages.Gamers.HomePageContent;
using Zendavia.Resources.Helpers;
using Zendavia.Services;
using Zendavia.Services.Navigator;
using Zendavia.Services.Splitter;
using Zendavia.ViewModels.Kollections;
using Zendavia.ViewModels.Media;
using CommunityToolkit.Maui.Core.Primitives;
using Zendavia.Messaging;
using LormeDor.Focus;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
}
