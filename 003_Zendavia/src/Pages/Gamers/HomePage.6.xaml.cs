namespace Zendavia.Pages.Gamers;

using Refit;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search.Gamers;
using Microsoft.Maui.Layouts;
using Zendavia.Controls.Layout;

// ReSharper disable once SuggestBaseTypeForParameter
public partial class HomePage(PageContext<HomeKreatorNavigation> context) : CoreContentPage, IPageWithInformation
{
}
