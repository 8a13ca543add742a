/*
 * Passes view model dependencies and the shell management service to the navigation-enabled base
 * class and adds no members of its own.
 */
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.Services.Users;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.XboxCloud;

public class HomeViewModel : NavigationEnabledViewModelBase
{	
	public HomeViewModel(ViewModelDeps deps, IShellManagementService shellManagementService) : base(deps, shellManagementService)
	{
	}
}
