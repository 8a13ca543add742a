using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Zendavia.Abstractions;
using Zendavia.Api;
using Zendavia.Applications.Kreators.accountApp;
using Zendavia.Applications.Kreators.balatroApp;
using Zendavia.BugSnagger;
using Zendavia.Controls.Inputter;
using Zendavia.Controls.Layout;
using Zendavia.Models.Navigation;
using Zendavia.Models.Navigation.Display;
using Zendavia.Models.Navigation.PropertyBag;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search.Base;
using Zendavia.Models.Search.Gamers;
using Zendavia.Resources.Locales;
using Zendavia.Settings.Collections;
using Zendavia.Settings.Preferences;
using Zendavia.Shared.Contracts.Client;
using Zendavia.Shared.Exceptions;
using Zendavia.Shared.Models.Release.Ava;
using Zendavia.Shared.Models.Search.Gamers;
using Zendavia.Shared.Models.Search.Kore.Collections;
using Zendavia.Shared.Models.Search.Kore.Prefabs;
using Zendavia.UserControlReporter.SharedUi;
using Zendavia.Utils;
using Microsoft.Maui.Controls.Xaml;
using Velopack.Sources;

namespace Zendavia.Pages.Gamers;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LibraryPage : CoreContentPage, IPageWithInformation
{
}
