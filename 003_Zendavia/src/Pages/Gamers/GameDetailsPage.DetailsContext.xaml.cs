using Zendavia.Extensions;
using Zendavia.Mappers;
using Zendavia;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Authentication;
using Microsoft.Win32;
using Zendavia.Controls.Layout;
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
