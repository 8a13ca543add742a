/*
 * Shows alerts and accept/cancel confirmations asynchronously, and runs actions through
 * main-thread dispatch.
 */
using System.Threading.Tasks;

namespace LormeDor.Core.Services;

public interface IDialogService
{
    Task ShowAlertAsync(string title, string message, string cancel);

    Task<bool> ShowConfirmationAsync(
        string title,
        string message,
        string accept,
        string cancel
    );

    void DispatchOnMainThread(System.Action action);
}
