/*
 * Alerts and confirmations in two styles: awaitable methods that return a Task or a bool, and void
 * methods, where ShowConfirmation reports the choice through a callback.
 */
namespace Zendavia.Services;

public interface IAlertService
{
    Task ShowAlertAsync(string title, string message, string cancel = null);

    Task<bool> ShowConfirmationAsync(string title, string message, string accept = null, string cancel = null);

    Task ShowThankYouAlertAsync(string message);

    void ShowAlert(string title, string message, string cancel = null);

    void ShowConfirmation(string title, string message, Action<bool> callback, string accept = null, string cancel = null);
}
