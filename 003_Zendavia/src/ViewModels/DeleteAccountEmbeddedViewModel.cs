/*
 * Backs an embedded page that shows the web app's account-deletion URL. When deletion completes,
 * it closes every shell page except the main one.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels;

public partial class DeleteAccountEmbeddedViewModel : ViewModelBase, INavigationOwner
{
    private readonly IZendaviaWebAppRoutesService _zendaviaWebAppRoutesService;
    private readonly IShellManagementService _shellManagementService;
    /// <summary>
    /// Computed on each read, so it returns whatever the routes service gives when the view binds.
    /// </summary>
    public string DeleteAccountUrl => _zendaviaWebAppRoutesService.GetDeleteAccountUrl();

    public DeleteAccountEmbeddedViewModel(ViewModelDeps deps, IZendaviaWebAppRoutesService zendaviaWebAppRoutesService, IShellManagementService shellManagementService) : base(deps)
    {
        _zendaviaWebAppRoutesService = zendaviaWebAppRoutesService;
        _shellManagementService = shellManagementService;
    }

    [RelayCommand]
    private async Task CompleteDeleteAccount()
    {
        await Task.Delay(300);
        // Runs after a 300 ms pause; no result is checked, so the pages close unconditionally.
        _shellManagementService.CloseAllExceptMain();
    }
}
