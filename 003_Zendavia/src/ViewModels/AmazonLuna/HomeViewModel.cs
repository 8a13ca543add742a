/*
 * Passes its shared dependencies to ViewModelBase and adds no state or commands of its own.
 */
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Stores;
using Zendavia.Validation;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.AmazonLuna;

public class HomeViewModel : ViewModelBase
{
    public HomeViewModel(ViewModelDeps deps) : base(deps)
    {
    }
}
