/*
 * Lets the user choose between the Standard and Plus account types, with Plus preselected, and
 * then confirms the choice through the onboarding service. The two select commands only change
 * SelectedType, whose change notifications also refresh the two flags the view binds to.
 * Confirming stores the returned session data in the user session and then routes by the current
 * selection: Plus opens the Plus page and asks it to open checkout, while Standard goes back one
 * level.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.StateManagement;
using Zendavia.Analytics;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace Zendavia.ViewModels;

public partial class AccountTypeSelectionViewModel : NavigationEnabledViewModelBase
{
	private readonly IOnboardingService _onboardingService;
	private readonly IUserSession _userSession;

	[ObservableProperty]
	private string errorMessage = "";

	/// <summary>
	/// Changing this also raises notifications for IsStandardSelected and IsPlusSelected, so both
	/// flags stay in step with this one field.
	/// </summary>
	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(IsStandardSelected))]
	[NotifyPropertyChangedFor(nameof(IsPlusSelected))]
	private AccountTypeOption selectedType = AccountTypeOption.Plus;

	public bool IsStandardSelected => SelectedType == AccountTypeOption.Standard;

	public bool IsPlusSelected => SelectedType == AccountTypeOption.Plus;

	public AccountTypeSelectionViewModel(ViewModelDeps deps, IOnboardingService onboardingService, IUserSession userSession, IShellManagementService shellManagementService) : base(deps, shellManagementService)
	{
		_onboardingService = onboardingService;
		_userSession = userSession;
	}

	[RelayCommand]
	private void SelectStandard()
	{
		SelectedType = AccountTypeOption.Standard;
	}

	[RelayCommand]
	private void SelectPlus()
	{
		SelectedType = AccountTypeOption.Plus;
	}

	[RelayCommand]
	private async Task ConfirmSelection()
	{
		SetIsBusy(true);
		ErrorMessage = "";

		try
		{
			// The service call takes no argument; SelectedType is read only afterwards, to pick
			// where to navigate.
			var result = await _onboardingService.UserSelectedType();
			var sessionData = result.Data;

			// Both the success flag and non-null data are required; otherwise the error fields are
			// logged and a generic message is shown.
			if (result.Success && sessionData != null)
			{
				_userSession.UpdateFromSessionResponse(sessionData);

				if (SelectedType == AccountTypeOption.Plus)
				{
					var zendaviaPlusNavigationNameValues = new Dictionary<string, object>
					{
						["AutoOpenCheckout"] = true
					};

					await GoToPageAsync("ZendaviaPlusPage", NavigationPageName.ZendaviaPlus, true, zendaviaPlusNavigationNameValues);
				}
				else
				{
					await Back("..");
				}
			}
			else
			{
				Logger.LogError("Account type selection failed: {ErrorCode} {ErrorDetail}",
					result.Error?.ErrorCode,
					result.Error?.ErrorDetail);
				ErrorMessage = Strings.Common_Errors_SomethingWrong;
			}
		}
		catch (Exception ex)
		{
			// An exception is only logged, so ErrorMessage stays cleared; the finally block still
			// resets the busy state.
			Logger.LogError(ex, "Account type selection failed with an exception");
		}
		finally
		{
			SetIsBusy(false);
		}
	}
}
