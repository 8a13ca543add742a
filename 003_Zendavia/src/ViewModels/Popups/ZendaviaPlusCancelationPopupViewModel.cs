/*
 * Backs a confirm-or-dismiss popup for ending the subscription. Cancel closes with false and never
 * calls the service. Confirm calls CancelSubscriptionAsync, shows a success or failure toast
 * depending on the result, and then closes.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using System;
using System.Threading.Tasks;

namespace Zendavia.ViewModels.Popups;

public partial class ZendaviaPlusCancelationPopupViewModel : ZendaviaViewModel
{
	private readonly IZendaviaPlusService _zendaviaPlusService;
	private readonly IToastService _toastService;

	public event Action<bool>? CloseRequested;

	public ZendaviaPlusCancelationPopupViewModel(ViewModelDeps deps, IZendaviaPlusService zendaviaPlusService, IToastService toastService) : base(deps)
	{
		_zendaviaPlusService = zendaviaPlusService;
		_toastService = toastService;
	}

	[RelayCommand]
	private void Cancel()
	{
		CloseRequested?.Invoke(false);
	}

	[RelayCommand]
	public async Task Confirm()
	{
		// After a confirm attempt, CloseRequested carries true whether or not cancellation
		// succeeded. Only the toast text tells the two cases apart.
		var res = await _zendaviaPlusService.CancelSubscriptionAsync();

		if (res)
		{
			await _toastService.ShowAsync(Strings.Common_Popup_ZendaviaPlus_CancelSuccess, 3000);
			CloseRequested?.Invoke(true);
		}
		else
		{
			await _toastService.ShowAsync(Strings.Common_Popup_ZendaviaPlus_CancelFailure, 3000);
			CloseRequested?.Invoke(true);
		}
	}
}
