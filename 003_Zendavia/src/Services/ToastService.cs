/*
 * Forwards toast messages to one registered ZendaviaToast held by weak reference. ShowAsync does
 * nothing when no toast is registered or it has been collected, and a later Register replaces the
 * view.
 */
using Zendavia.Controls;

namespace Zendavia.Services;

class ToastService : IToastService
{
    private WeakReference<ZendaviaToast>? _toastView;

    public void Register(ZendaviaToast toastView)
    {
        _toastView = new WeakReference<ZendaviaToast>(toastView);
    }

    public async Task ShowAsync(string message, int duration = 3000)
    {
        if (_toastView != null && _toastView.TryGetTarget(out var toast))
        {
            await toast.ShowAsync(message, duration);
        }
    }
}
