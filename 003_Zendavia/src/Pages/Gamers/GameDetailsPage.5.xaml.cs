using Zendavia.Configuration;
using Zendavia.Controls.Buttons.Files;
using Zendavia.Extensions;
using Zendavia.Flow.Core;
using Zendavia.Flow.Extensions;
using Zendavia.Integrations.Providers.Steam;
using Zendavia.Integrations.Providers.Steam.Favorites;
using Zendavia.Integrations.Providers.Steam.Source;
using Zendavia.Localizations;
using Zendavia.Mappers;
using Zendavia.Models.Commons.Enums.Directories;
using Zendavia.Models.Domain.Extensions;
using Zendavia.Models.Files.Tags;
using Zendavia.Models.Gamers.Collections;
using Zendavia.Models.Search.Gamers.Steam;
using Zendavia.Providers.Abstracts;
using Zendavia.Services.Abstracts;
using Zendavia.Services.Common;
using Zendavia.Services.Files;
using Zendavia.Services.Gamers;
using Zendavia.Services.Histories;
using Zendavia.Services.Overlay;
using Zendavia.ViewModels.Abstracts;
using Zendavia.ViewModels.Bases;
using Zendavia.ViewModels.Files;
using Zendavia.ViewModels.Homes;
using Zendavia.ViewModels.Kreators;
using Zendavia.WebPlatform;
using Zendavia;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Authentication;
using Microsoft.Win32;
using Zendavia.Controls.Buttons;
using Zendavia.Controls.Layout;
using Zendavia.Controls.Tags;
using Zendavia.Extensions.Views;
using Zendavia.Controls.Kreators;
using Zendavia.Controls.Common.Lists;
using Zendavia.Controls.Gamers;
using Zendavia.Controls.Files;
using Zendavia.Controls.Common;
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Maui.Markup.LayoutHelpers;
using Microsoft.Maui.Layouts;
using Style = Microsoft.Maui.Controls.Style;

namespace Zendavia.Pages.Gamers;

public partial class GameDetailsPage : CoreContentPage
{
    private sealed partial class DetailsContext
    {
    }
}
