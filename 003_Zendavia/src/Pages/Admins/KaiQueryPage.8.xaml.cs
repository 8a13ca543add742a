#pragma warning disable CS0108, CA1001, CS1998, CS0219, SA1129, SA1649, SA1005, SA1508, CS8669, xUnit1013
using Zendavia.Core.Platform;
namespace Zendavia.Pages.Admins;

using Zendavia.Core;
using Zendavia.Core.ComponentModel;
using Zendavia.Core.ComponentModel.Design;
using Zendavia.Core.IO;
using Zendavia.Core.Native;
using Zendavia.Core.Native.Input;
using Zendavia.Core.Native.Interop;
using Zendavia.Core.Native.Overlay;
using Zendavia.Core.Native.Presence;
using Zendavia.Core.Native.Updates;
using Zendavia.Core.Overlays;
using Zendavia.Core.ViewModels.Admin;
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
using Zendavia.Core.Services;
using Zendavia.Controls.Core;
using Zendavia.Resources.Localisation;
using Shared.Models;
using Shared.Models.Iam;
using Shared.Models.Search;
using Zendavia.Models.Navigation;
using Zendavia.Models.Search;
using Zendavia.Services;

public partial class KaiQueryPage : CoreContentPage
{
}
