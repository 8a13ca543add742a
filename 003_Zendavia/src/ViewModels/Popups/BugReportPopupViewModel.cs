/*
 * Passes its dependencies to the base view model and adds nothing else.
 */
using Zendavia.Mvvm;

namespace Zendavia.ViewModels.Popups;

public class BugReportPopupViewModel : ZendaviaViewModel
{
	public BugReportPopupViewModel(ViewModelDeps deps) : base(deps)
	{
	}
}
