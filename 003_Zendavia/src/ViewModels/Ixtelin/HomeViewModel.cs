/*
 * Passes its dependencies to the base view model and adds no behaviour of its own.
 */
using Zendavia.Mvvm;

namespace Zendavia.ViewModels.Ixtelin;

public class HomeViewModel : Abstractions.ViewModelBase
{
    public HomeViewModel(ViewModelDeps deps) : base(deps)
    {
    }
}
