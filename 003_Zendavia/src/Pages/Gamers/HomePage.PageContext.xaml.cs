namespace Zendavia.Pages.Gamers;

using Refit;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models.OperatingSystem.Windows;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Profile;
using Zendavia.Models.Search.Gamers;
using Zendavia.Models.Transitioning;
using Microsoft.Maui.Layouts;
using Zendavia.Constants;
using Zendavia.Controls.Layout;
using Zendavia.Models.Exceptions;

// ReSharper disable once SuggestBaseTypeForParameter
public partial class HomePage(PageContext<HomeKreatorNavigation> context) : CoreContentPage, IPageWithInformation
{
}
