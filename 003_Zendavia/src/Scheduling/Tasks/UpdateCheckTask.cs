/*
 * A scheduled task that asks the update service whether a newer version exists and, if one does,
 * shows the update popup on the main popup host.
 */
using Zendavia.Controls.Popups;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Scheduling.Tasks;

public class UpdateCheckTask : IScheduledTask
{
    private readonly IUpdateService _updateService;
	private readonly ViewModelDeps _viewModelDeps;
	private readonly IZendaviaPopupPresenter _popupPresenter;
	private readonly INavigationService _navigationService;

	/// <summary>
	/// With TickScheduler this runs on every 60th tick. For example, a one-second tick interval
	/// would mean about once a minute.
	/// </summary>
	public int IntervalTicks { get; } = 60;

    public UpdateCheckTask(IUpdateService updateService, ViewModelDeps viewModelDeps, IZendaviaPopupPresenter popupPresenter, INavigationService navigationService)
    {
        _updateService = updateService;
		_viewModelDeps = viewModelDeps;
		_popupPresenter = popupPresenter;
		_navigationService = navigationService;
	}
    public int CurrentTick { get; set; }

    public async Task ExecuteAsync(CancellationToken token)
    {
        var hasNewUpdate = await _updateService.CheckForUpdatesAsync();
        if (hasNewUpdate)
        {
			var popup = new ZendaviaUpdatePopup(new ZendaviaUpdatePopupViewModel(_viewModelDeps, _updateService, _navigationService));
			// The show call is not awaited, so ExecuteAsync finishes without waiting for the
			// popup. A failure inside the show never reaches TickScheduler's error logging.
			_popupPresenter.ShowSingleAsync(popup, host: PopupHost.Main);
		}
    }
}
