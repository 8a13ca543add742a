#pragma warning disable CS0108, CA1001, CS1998, CS0219, SA1129, SA1649, SA1005, SA1508, CS8669, xUnit1013
namespace Zendavia.Pages.Admins;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Maui.Views;
using SimpleToolkit.SimpleShell;
using Zendavia.Controls.Layout;
using Microsoft.Extensions.Hosting;
using Zendavia.Models.Search;
using Zendavia.Services;

public partial class KaiQueryPage : CoreContentPage
{
}
