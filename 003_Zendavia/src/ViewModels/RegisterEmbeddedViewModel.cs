/*
 * Supplies the registration page address for an embedded view and, through a generated command,
 * asks the shell service to close all but the main shell once registration completes.
 */
using System.Threading.Tasks;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels;

public partial class RegisterEmbeddedViewModel : ViewModelBase, INavigationOwner {
    private readonly IZendaviaWebAppRoutesService _zendaviaWebAppRoutesService;
    private readonly IShellManagementService _shellManagementService;

    public RegisterEmbeddedViewModel(
        ViewModelDeps deps,
        IZendaviaWebAppRoutesService zendaviaWebAppRoutesService,
        IShellManagementService shellManagementService) : base(deps) {
        _zendaviaWebAppRoutesService = zendaviaWebAppRoutesService;
        _shellManagementService = shellManagementService;
    }

    /// <summary>
    /// Not cached: each read asks the routes service again.
    /// </summary>
    public string RegisterUrl {
        get {
            return _zendaviaWebAppRoutesService.GetRegisterUrl();
        }
    }

    /// <summary>
    /// The toolkit generates a CompleteRegistrationCommand property from this method for the view
    /// to bind.
    /// </summary>
    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private async Task CompleteRegistration() {
        await Task.Delay(300);
        _shellManagementService.CloseAllExceptMain();
    }
}
