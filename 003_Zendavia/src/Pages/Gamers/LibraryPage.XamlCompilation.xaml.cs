using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search.Gamers;
using Zendavia.Shared.Exceptions;
using Microsoft.Maui.Controls.Xaml;
using Velopack.Sources;

namespace Zendavia.Pages.Gamers;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LibraryPage : CoreContentPage, IPageWithInformation
{
}
