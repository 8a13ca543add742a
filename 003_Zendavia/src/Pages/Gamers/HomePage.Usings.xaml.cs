using CommunityToolkit.Maui.Views;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Extensions;
using Zendavia.Models.Kollections;
using Zendavia.Models.PageInformation;
using Zendavia.Services;
using Zendavia.ViewModels.Kollections;
using CommunityToolkit.Maui.Core.Primitives;
using LormeDor.Focus;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
}
