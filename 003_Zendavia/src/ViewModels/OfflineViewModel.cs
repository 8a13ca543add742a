using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Mvvm;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Services;

namespace Zendavia.ViewModels;
public partial class OfflineViewModel : ViewModelBase
{
    private readonly IConnectivityService _connectivityService;

    [ObservableProperty]
    private bool offlineMode;

    public OfflineViewModel(
        ViewModelDeps deps,
        IConnectivityService connectivityService) : base(deps)
    {
        _connectivityService = connectivityService;
        // This value is read once when the view model is created; later changes made through the
        // connectivity service elsewhere do not update it here.
        OfflineMode = _connectivityService.OfflineMode;
    }

    [RelayCommand]
    private void Refresh()
    {
        _connectivityService.Refresh();
    }

    [RelayCommand]
    private void ToggleOfflineMode()
    {
        // The toggle is based on the service's current state rather than the bound property, which
        // may be stale.
        _connectivityService.SetOfflineMode(!_connectivityService.OfflineMode);
        OfflineMode = _connectivityService.OfflineMode;
    }
}
