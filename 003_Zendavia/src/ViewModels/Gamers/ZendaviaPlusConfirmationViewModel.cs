/*
 * Backs the confirmation page reached after a completed checkout; it adds no state or commands of
 * its own and only forwards its dependencies to the navigation base.
 */
using Zendavia.Analytics;
using Zendavia.Mvvm;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;

namespace Zendavia.ViewModels.Gamers;

public partial class ZendaviaPlusConfirmationViewModel : NavigationEnabledViewModelBase
{
    public ZendaviaPlusConfirmationViewModel(
        ViewModelDeps deps,
        IShellManagementService shellManagementService
    ) : base(deps, shellManagementService)
    {
    }
}
