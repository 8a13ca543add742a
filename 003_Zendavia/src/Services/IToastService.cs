/*
 * Registers a toast view and shows messages, with duration defaulting to 3000.
 */
using Zendavia.Controls;

namespace Zendavia.Services;

public interface IToastService
{
    void Register(ZendaviaToast toastView);

    Task ShowAsync(string message, int duration = 3000);
}
