/*
 * Backs a page that hosts an account role integration at IntegrationUrl, which stays "about:blank"
 * until navigation supplies a value. IntegrationStarted sets the busy flag. The success and
 * failure commands each clear it and then navigate back one level with "..".
 */
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Dtos.v1.Gamers.Mods;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(IntegrationUrl), "IntegrationUrl")]
public partial class NewAccountRoleIntegrationViewModel(ViewModelDeps deps, IShellManagementService shellManagementService) : NavigationEnabledViewModelBase(deps, shellManagementService)
{
    [ObservableProperty]
    public partial string IntegrationUrl { [MemberNotNull(nameof(IntegrationUrl))] set; get; } = "about:blank";

    [RelayCommand]
    public async Task IntegrationSuccess()
    {
        //close modal and navigate back
        SetIsBusy(false);
        // The busy flag is cleared before navigation, so the indicator is gone by the time the
        // previous page shows.
        await Back("..");
    }

    [RelayCommand]
    public async Task IntegrationFailure()
    {
        //close modal and navigate back
        SetIsBusy(false);
        await Back("..");
    }

    public void IntegrationStarted()
    {
        SetIsBusy(true);
    }
}
