/*
 * Runs a checkout popup. A BillingPeriod taken from the navigation query is turned into a checkout
 * URL and raised through NavigateRequested. Text messages passed to HandleCheckoutMessage are
 * mapped to a CheckoutResult. After a three-second wait, a completed checkout marks the current
 * user as subscribed and refreshes the session, and CloseRequested is raised with the result.
 * Cancel closes with a null result instead.
 */
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Popups.Checkout;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Domain.Enums.Commerce;
using Zendavia.StateManagement;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.ViewModels.Popups;

public partial class CheckoutPopupViewModel : ZendaviaViewModel, IQueryAttributable
{
    private readonly IZendaviaWebAppRoutesService _zendaviaWebAppRoutesService;
    private readonly IUserSession _userSession;
	private readonly IAccountService _accountService;
    private readonly ILogger<CheckoutPopupViewModel> _logger;
    public event Action<string>? NavigateRequested;
    public event Action<CheckoutResult?>? CloseRequested;

    public CheckoutPopupViewModel(ViewModelDeps deps, IZendaviaWebAppRoutesService zendaviaWebAppRoutesService, IUserSession userSession, IAccountService accountService,
        ILogger<CheckoutPopupViewModel> logger) : base(deps)
    {
        _zendaviaWebAppRoutesService = zendaviaWebAppRoutesService;
        _userSession = userSession;
		_accountService = accountService;
        _logger = logger;
    }

    /// <summary>
    /// Checkout starts only when the key named BillingPeriod holds a BillingPeriod value. A missing
    /// key, or a value of another type, raises no navigation.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue(nameof(BillingPeriod), out var periodQuery) &&
            periodQuery is BillingPeriod billingPeriodRaw)
        {
            InitializeCheckout(billingPeriodRaw);
        }
    }

    private void InitializeCheckout(BillingPeriod period)
    {
        var url = _zendaviaWebAppRoutesService.GetPlusCheckoutUrl(period);
        NavigateRequested?.Invoke(url);
    }

    public void HandleCheckoutMessage(string message)
    {
        // Processing is not awaited. Any exception is logged together with the message text
        // instead of reaching the caller.
        ProcessCheckoutMessageAsync(message).SafeFireAndForget(ex => _logger.LogError(ex, "Failed to handle checkout message '{Message}'", message));
    }

    private async Task ProcessCheckoutMessageAsync(string message)
    {
        // Unrecognised messages map to null and are ignored, so the popup stays open.
        var result = message switch
        {
            "checkout-complete" => new CheckoutResult(CheckoutStatus.Complete),
            "checkout-cancelled" => new CheckoutResult(CheckoutStatus.Abandoned),
            "checkout-failed" => new CheckoutResult(CheckoutStatus.Failed),
            "checkout-incomplete" => new CheckoutResult(CheckoutStatus.Incomplete),
            "checkout-pending" => new CheckoutResult(CheckoutStatus.Pending),
            _ => null
        };

        if (result is not null)
        {
            // Every recognised message waits here before the popup closes, including failed and
            // cancelled checkouts.
            await Task.Delay(TimeSpan.FromSeconds(3));

            if (result.Status == CheckoutStatus.Complete)
            {
                // The local flag is set before the refresh. If RefreshUserSession throws, the flag
                // stays set, CloseRequested is not raised, and the error is logged by
                // HandleCheckoutMessage. With no current user, only the refresh runs.
                if(_userSession.CurrentUser is not null)
                {
                    _userSession.CurrentUser.HasZendaviaPlus = true;
				}

				await _accountService.RefreshUserSession();
			}

			CloseRequested?.Invoke(result);
        }
    }

    [RelayCommand]
    private void Cancel()
    {
        // A null result tells listeners that the popup closed without any checkout outcome.
        CloseRequested?.Invoke(null);
    }
}
