/*
 * Home page view model with nothing of its own beyond what ViewModelBase supplies.
 */
using Zendavia.Mvvm;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.ZendaviaLaunchCard;

public partial class HomeViewModel : ViewModelBase
{
    public HomeViewModel(ViewModelDeps deps)
        : base(deps) { }
}
