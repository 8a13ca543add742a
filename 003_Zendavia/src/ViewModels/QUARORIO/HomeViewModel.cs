using Zendavia.Analytics.Navigation;
using Zendavia.Bingo.Models;
using Zendavia.Analytics;
using Zendavia.Analytics.Navigation;
using Zendavia.Controls.Popups;
using Zendavia.EZ.Models.Web;
using Zendavia.Resources.Strings;
using Zendavia.Services.Accounts;
using Zendavia.Services.Games;
using Zendavia.Services.Popups;
using Zendavia.StateManagement;
using Zendavia.Models;
using Zendavia.Resources.Strings;
using System.Text.Json;
using Zendavia.Bingo;
using Zendavia.Extensions;
using Zendavia.Mvvm;
using Zendavia.Bingo.RetroAchievements;
using Zendavia.Bingo.RetroAchievements.Models;
using Zendavia.Shared.Messaging.Data.Models;
using Zendavia.Payments.Abstractions.Popups;

namespace Zendavia.ViewModels.QUARORIO;

public partial class HomeViewModel : Zendavia.ViewModels.Abstractions.ViewModelBase
{
    /// <summary>
    /// Home page view model with no state or commands of its own; all behaviour comes from
    /// ViewModelBase.
    /// </summary>
    public HomeViewModel(ViewModelDeps deps) : base(deps) { }
}
