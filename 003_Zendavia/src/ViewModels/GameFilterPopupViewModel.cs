/*
 * Holds a game filter for a popup; its generated Cancel command raises CloseSignaled so a
 * subscriber can close the popup.
 */
using Zendavia.Mvvm;

using CommunityToolkit.Mvvm.Input;

namespace Zendavia.ViewModels;

public partial class GameFilterPopupViewModel : ZendaviaViewModel {
    public GameFilterPopupViewModel(ViewModelDeps deps, GameFilterViewModel filter) : base(deps) {
        Filter = filter;
    }

    
    public event Action? CloseSignaled;

    public GameFilterViewModel Filter { get; set; }

    [RelayCommand]
    private void Cancel() {
        // Does nothing when no handler has subscribed.
        CloseSignaled?.Invoke();
    }
}
