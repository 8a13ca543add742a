using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Zendavia.Shells.Abstractions;
using Zendavia.Windowing;
using LormeDor.Core.Services;

namespace Zendavia.Services.Popups;

/// <summary>
/// Presents popups through the CommunityToolkit popup service against the shell resolved from a <see cref="PopupHost"/>.
/// Marshals onto the main thread when invoked from elsewhere, and no-ops when the target window cannot be resolved.
/// </summary>
public sealed class ZendaviaPopupPresenter : IZendaviaPopupPresenter
{
    private readonly IWindowRegistry<ZendaviaWindow> _windowRegistry;
    private readonly IMainThreadDispatcher _dispatcher;
    private readonly IPopupService _popupService;
    private readonly ILogger<ZendaviaPopupPresenter> _logger;

    public ZendaviaPopupPresenter(
        IWindowRegistry<ZendaviaWindow> windowRegistry,
        IMainThreadDispatcher dispatcher,
        IPopupService popupService,
        ILogger<ZendaviaPopupPresenter> logger)
    {
        _windowRegistry = windowRegistry;
        _dispatcher = dispatcher;
        _popupService = popupService;
        _logger = logger;
    }

    public Task<IPopupResult> ShowSingleAsync(CommunityToolkit.Maui.Views.Popup popup, PopupHost host, CommunityToolkit.Maui.PopupOptions? options = null)
        => OnMainThreadAsync(() =>
        {
            // Shell resolution also runs inside the main-thread delegate, because it reads window
            // state.
            if (ResolveShell(host) is { } shell)
                return shell.ShowSinglePopupAsync(popup, options);

            // A missing target is not an error to the caller: it gets a completed no-op result
            // instead of an exception.
            return Task.FromResult<IPopupResult>(new NoOpPopupResult());
        });

    public Task<IPopupResult<T>> ShowSingleAsync<T>(CommunityToolkit.Maui.Views.Popup popup, PopupHost host, CommunityToolkit.Maui.PopupOptions? options = null)
        => OnMainThreadAsync(() =>
        {
            if (ResolveShell(host) is { } shell)
                return shell.ShowSinglePopupAsync<T>(popup, options);

            return Task.FromResult<IPopupResult<T>>(new NoOpPopupResult<T>());
        });

    public Task<IPopupResult> ShowAsync(CommunityToolkit.Maui.Views.Popup popup, PopupHost host, CommunityToolkit.Maui.PopupOptions? options = null)
        => OnMainThreadAsync(() =>
        {
            if (ResolveShell(host) is { } shell)
                return shell.ShowPopupAsync(popup, options);

            return Task.FromResult<IPopupResult>(new NoOpPopupResult());
        });

    public Task<IPopupResult> ShowAsync<TPopup>(
        PopupHost host,
        IDictionary<string, object>? queryAttributes = null)
        => OnMainThreadAsync(() =>
        {
            // Without a resolvable shell the toolkit service is never called and the caller gets a
            // result that reports no dismissal.
            if (ResolveShell(host) is not { } shell)
                return Task.FromResult<IPopupResult>(new NoOpPopupResult());

            // Shape is set to null explicitly, so the popup gets no shape from these options.
            var popupOptions = new PopupOptions
            {
                Shape = null
            };

            return _popupService.ShowPopupAsync<TPopup>(shell, popupOptions, queryAttributes);
        });

    private AppShellBase? ResolveShell(PopupHost host)
    {
        var window = host.Resolve(_windowRegistry);
        var shell = window?.Shell;
        if (shell is null)
            _logger.LogWarning("Popup target {Host} did not resolve to a shell; skipping popup.", host);
        return shell;
    }

    /// <summary>
    /// Runs <paramref name="show"/> on the main/UI thread. Popup presentation against a <c>Shell</c> is a visual-tree operation, so
    /// callers may be on any thread while it must run here. Already on the main thread, it is invoked directly.
    /// </summary>
    private async Task<T> OnMainThreadAsync<T>(Func<Task<T>> show)
    {
        // The direct call avoids a dispatcher round trip and keeps a popup shown from UI code
        // running in its original order.
        if (_dispatcher.IsMainThread)
            return await show();

        return await _dispatcher.InvokeOnMainThreadAsync(show);
    }

    private sealed class NoOpPopupResult : IPopupResult
    {
        public bool WasDismissedByTappingOutsideOfPopup => false;
    }

    private sealed class NoOpPopupResult<T> : IPopupResult<T>
    {
        /// <summary>
        /// default is null for reference types and zero for value types, so callers cannot tell "no
        /// popup" from a popup that returned that value.
        /// </summary>
        public T? Result => default;
        public bool WasDismissedByTappingOutsideOfPopup => false;
    }
}
