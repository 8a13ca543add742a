/*
 * Home view model for this section. It adds no state or commands of its own and only hands its
 * dependencies to the shared base view model.
 */
using Zendavia.Analytics;
using Zendavia.Controls.Popups;
using Zendavia.Resources.Strings;
using Zendavia.Services.Accounts;
using Zendavia.Services.Popups;
using Zendavia.StateManagement;
using Zendavia.Models;
using Zendavia.Resources.Strings;
using System.Text.Json;
using Zendavia.Extensions;
using Zendavia.Mvvm;

namespace Zendavia.ViewModels.QUARORIO;

public partial class HomeViewModel : Zendavia.ViewModels.Abstractions.ViewModelBase
{
    public HomeViewModel(ViewModelDeps deps) : base(deps) { }
}
