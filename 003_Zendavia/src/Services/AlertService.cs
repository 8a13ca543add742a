/*
 * Wraps the dialog service and fills in localized default button labels when none are given. The
 * async methods return the dialog's own tasks, while ShowAlert and ShowConfirmation dispatch onto
 * the main thread and return at once, with ShowConfirmation delivering the answer through its
 * callback.
 */
using LormeDor.Core.Services;
using Zendavia.Resources.Strings;

namespace Zendavia.Services;

internal class AlertService : IAlertService
{
    private readonly IDialogService _dialogService;

    public AlertService(IDialogService dialogService)
    {
        _dialogService = dialogService;
    }

    public Task ShowThankYouAlertAsync(string message)
        => _dialogService.ShowAlertAsync(Strings.Common_Misc_ThankYou, message,
            Strings.Common_Popup_Ok);

    /// <summary>
    /// A null cancel label falls back to the localized OK text.
    /// </summary>
    public Task ShowAlertAsync(string title, string message, string? cancel = null)
        => _dialogService.ShowAlertAsync(title, message, cancel ?? Strings.Common_Popup_Ok);

    /// <summary>
    /// Null accept or cancel labels fall back to the localized Yes and No texts.
    /// </summary>
    public Task<bool> ShowConfirmationAsync(string title, string message, string? accept = null,
        string? cancel = null)
        => _dialogService.ShowConfirmationAsync(title, message, accept ?? Strings.Common_Actions_Yes,
            cancel ?? Strings.Common_Actions_No);

    public void ShowAlert(string title, string message, string? cancel = null)
        => _dialogService.DispatchOnMainThread(() => ShowAlertAsync(title, message, cancel));

    /// <summary>
    /// The callback runs inside the dispatched delegate after the user answers, receiving true for
    /// accept.
    /// </summary>
    public void ShowConfirmation(string title, string message, Action<bool> callback, string? accept = null,
        string? cancel = null)
        => _dialogService.DispatchOnMainThread(async () =>
        {
            var confirmed = await ShowConfirmationAsync(title, message, accept, cancel);
            callback(confirmed);
        });
}
