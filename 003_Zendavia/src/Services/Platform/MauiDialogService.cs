using LormeDor.Core.Services;

namespace Zendavia.Services.Platform;

/// <summary>
/// Application-layer implementation of <see cref="IDialogService"/> over the MAUI <c>Page</c> dialogs, resolving the
/// active window's page from its registry. Marshals posted actions onto the UI thread.
/// </summary>
internal sealed class MauiDialogService : IDialogService
{
    private readonly Windowing.IWindowRegistry<Windowing.ZendaviaWindow> _windowRegistry;
    private readonly IMainThreadDispatcher _dispatcher;

    public MauiDialogService(Windowing.IWindowRegistry<Windowing.ZendaviaWindow> windowRegistry, IMainThreadDispatcher dispatcher)
    {
        _windowRegistry = windowRegistry;
        _dispatcher = dispatcher;
    }

    public Task ShowAlertAsync(string title, string message, string cancel)
        => OnMainThreadAsync(async () =>
        {
            // The active window is resolved on the UI thread each call, so the alert goes to
            // whichever window is current when it runs.
            var page = Popups.PopupHost.Active.Resolve(_windowRegistry)?.Page;
            if (page is not null)
                await page.DisplayAlertAsync(title, message, cancel);
        });

    public Task<bool> ShowConfirmationAsync(string title, string message, string accept, string cancel)
        => OnMainThreadAsync(async () =>
        {
            var page = Popups.PopupHost.Active.Resolve(_windowRegistry)?.Page;
            // With no page no dialog is shown and the answer is false, the same as a cancel.
            return page is not null && await page.DisplayAlertAsync(title, message, accept, cancel);
        });

    /// <summary>
    /// Fire-and-forget: returns before the action runs, and its exceptions never reach the caller.
    /// </summary>
    public void DispatchOnMainThread(Action action) => _dispatcher.BeginInvokeOnMainThread(action);

    /// <summary>
    /// Runs <paramref name="work"/> on the main/UI thread, invoking it directly when already there.
    /// </summary>
    private async Task OnMainThreadAsync(Func<Task> work)
    {
        // Already on the UI thread the work runs inline, so awaiting it cannot deadlock on a
        // dispatcher queue.
        if (_dispatcher.IsMainThread)
            await work();
        else
            await _dispatcher.InvokeOnMainThreadAsync(work);
    }

    private async Task<T> OnMainThreadAsync<T>(Func<Task<T>> work)
    {
        if (_dispatcher.IsMainThread)
            return await work();

        return await _dispatcher.InvokeOnMainThreadAsync(work);
    }
}
