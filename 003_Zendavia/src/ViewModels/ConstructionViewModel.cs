using Zendavia.Mvvm;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels;

/// <summary>
/// View model of the page shown for a part of the app that is not built yet; it only offers Back.
/// </summary>
public partial class ConstructionViewModel : NavigationEnabledViewModelBase
{
    public ConstructionViewModel(ViewModelDeps deps, IShellManagementService shellManagementService)
        : base(deps, shellManagementService)
    {
    }
}
