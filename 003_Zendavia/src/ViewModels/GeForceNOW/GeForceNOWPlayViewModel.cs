/*
 * Holds no state or commands of its own; it only passes its dependencies to the base view model.
 */
using Zendavia.Mvvm;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.GeForceNOW;

public partial class GeForceNOWPlayViewModel : ViewModelBase
{
    public GeForceNOWPlayViewModel(ViewModelDeps deps) : base(deps) { }
}
