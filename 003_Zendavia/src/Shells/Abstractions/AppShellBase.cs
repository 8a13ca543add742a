/*
 * Base shell for a window: at construction it wires the view model, page scope tracker and
 * baseline appearance, then starts view model initialization behind a busy indicator. After each
 * navigation it updates StackDepth from the navigation stack. It tracks at most one popup per
 * shell in a lock-guarded slot: showing a popup can first close the current one, and a Closed
 * handler clears the slot and may reset keyboard focus to the window root.
 */
using System.Collections.Concurrent;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Zendavia.Controls;
using Zendavia.Models.Abstractions;
using Zendavia.Routing;
using Zendavia.Services;
using Zendavia.Services.Appearance;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Windowing;
using Microsoft.Maui.Controls.Shapes;
using SimpleToolkit.SimpleShell;

namespace Zendavia.Shells.Abstractions;

public class AppShellBase : SimpleShell
{
    #region Fields
    /// <summary>
    /// Defaults to 0 and is written only by this shell, after each navigation.
    /// </summary>
    public static readonly BindableProperty StackDepthProperty = BindableProperty.Create(
        nameof(StackDepth),
        typeof(int),
        typeof(AppShellBase),
        0,
        BindingMode.OneWay);

    private readonly IWindowRegistry<ZendaviaWindow> _windowRegistry;

    private Popup? _activePopup;
    private readonly object _popupGate = new();
    #endregion

    #region Constructor
    public AppShellBase(ShellViewModelBase viewModel, ShellInitializationContext ctx)
    {
        ViewModel = viewModel;
        // Gives the view model a back-reference to this shell before any initialization starts.
        ViewModel.SetCurrentShell(this);

        _windowRegistry = ctx.ServiceProvider.GetRequiredService<IWindowRegistry<ZendaviaWindow>>();
        PageScopes = ctx.ServiceProvider.GetRequiredService<PageScopeTracker>();

        Identifier = ctx.Identifier;
        InitializationIdentifier = ctx.InitializationIdentifier;

        // Set initial app appearance by setting new value so content coerce values are updated and applied
        var appearanceService = ctx.ServiceProvider.GetRequiredService<IAppearanceService>();
        appearanceService.SetBaselineShellAppearance(this);

        // Started here and not awaited; callers await the Initialization property to know when the
        // view model is ready.
        Initialization = HandleInitialization();
    }

    #endregion Constructor

    #region Properties
    public long Identifier { get; }
    public long? InitializationIdentifier { get; }
    public ShellViewModelBase ViewModel { get; }
    public Task Initialization { get; }

    /// <summary>Per-window registry of every <see cref="PageScope"/> currently attached.</summary>
    internal PageScopeTracker PageScopes { get; }
    public ISmartLayoutService OverlayService { get; init; }
    protected ViewboxPresenter Presenter { get; init; }

    public int StackDepth
    {
        get => (int)GetValue(StackDepthProperty);
        protected set => SetValue(StackDepthProperty, value);
    }
    #endregion

    #region Events
    public event Action<IAppTheme>? AppThemeChanged;
    #endregion

    #region Private methods
    /// <summary>
    /// Failures of the view model initialization are logged, not rethrown, so awaiting
    /// Initialization does not throw for them.
    /// </summary>
    private async Task HandleInitialization()
    {
        ViewModel.SetIsBusy(true);

        // Yield so the shell has one frame to paint the busy spinner before
        // awaiting the view model initialization, which can take long.
        await Task.Yield();

        try
        {
            await ViewModel.Initialization;
        }
        catch (Exception initEx)
        {
            ViewModel.ShellLogger.LogError(initEx, "{ShellType} initialization failed", GetType().Name);
        }
        finally
        {
            // The busy flag is cleared whether initialization succeeded or failed.
            ViewModel.SetIsBusy(false);
        }
    }

    public void InvokeAppThemeChanged(IAppTheme appTheme)
    {
        // Null themes are ignored, so subscribers never receive null.
        if (appTheme is null) return;
        AppThemeChanged?.Invoke(appTheme);
    }

    protected override void OnNavigated(ShellNavigatedEventArgs? args)
    {
        base.OnNavigated(args);
        // The stack count includes the root page, so three pages give StackDepth 2; missing
        // navigation counts as 1, and Math.Max keeps an empty stack at 0.
        var modalCount = Navigation?.NavigationStack?.Count ?? 1;
        StackDepth = Math.Max(0, modalCount - 1);
    }
    #endregion

    public Popup? ActivePopup
    {
        get
        {
            lock (_popupGate) return _activePopup;
        }
    }

    public bool IsPopupOpen
    {
        get
        {
            lock (_popupGate) return _activePopup is not null;
        }
    }

    /// <summary>
    /// Returns false only when no popup is tracked; otherwise true, even if closing threw.
    /// </summary>
    public async Task<bool> CloseActivePopupAsync(bool resetFocusScopes = true)
    {
        Popup? popup;
        // The slot is read once under the lock and the local copy is used afterwards; the slot
        // itself is cleared by the Closed handler set up in ShowSinglePopupAsync.
        lock (_popupGate) popup = _activePopup;
        if (popup is null) return false;

        var closed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        EventHandler? handler = null;
        handler = (_, _) =>
        {
            popup.Closed -= handler;
            closed.TrySetResult();
        };
        popup.Closed += handler;

        try
        {
            await popup.CloseAsync();
        }
        catch
        {
            // Popup may already be tearing down.
        }

        // Focus is reset only when requested and this shell's window is found in the registry.
        if (resetFocusScopes && _windowRegistry.TryGet(Identifier, out var window) && window is not null)
            window.FocusManager.ForceResetToWindowRoot();

        return true;
    }

    /// <summary>
    /// Forwards to the generic overload with object as the result type.
    /// </summary>
    public async Task<IPopupResult> ShowSinglePopupAsync(Popup popup, PopupOptions? options = null, bool closeExisting = true, bool resetFocusScopesOnClose = true)
        => await ShowSinglePopupAsync<object>(popup, options, closeExisting, resetFocusScopesOnClose);

    public async Task<IPopupResult<T>> ShowSinglePopupAsync<T>(Popup popup, PopupOptions? options = null, bool closeExisting = true, bool resetFocusScopesOnClose = true)
    {
        if (popup is null) throw new ArgumentNullException(nameof(popup));

        // With closeExisting, the previous popup is closed before the new one takes the slot.
        if (closeExisting)
            await CloseActivePopupAsync(resetFocusScopesOnClose);

        lock (_popupGate)
            _activePopup = popup;

        void OnPopupClosed(object? s, EventArgs e)
        {
            popup.Closed -= OnPopupClosed;
            lock (_popupGate)
            {
                // Clears the slot only if it still holds this popup; if popup A closes after popup
                // B was shown, the slot keeps B.
                if (ReferenceEquals(_activePopup, popup)) _activePopup = null;
            }
            if (resetFocusScopesOnClose && _windowRegistry.TryGet(Identifier, out var window) && window is not null)
                window.FocusManager.ForceResetToWindowRoot();
        }
        popup.Closed += OnPopupClosed;

        try
        {
            // Without options, a default PopupOptions with Shape null is used.
            return await this.ShowPopupAsync<T>(popup, options ?? new PopupOptions { Shape = null });
        }
        catch
        {
            // If showing fails, the handler is removed and the slot is released when it still
            // holds this popup, then the exception is rethrown.
            popup.Closed -= OnPopupClosed;
            lock (_popupGate)
            {
                if (ReferenceEquals(_activePopup, popup)) _activePopup = null;
            }
            throw;
        }
    }

    /// <summary>
    /// Closes any popup with a focus reset, then resets focus to the window root again, so focus is
    /// reset even when no popup was open.
    /// </summary>
    public async Task PrepareForRootChangeAsync()
    {
        await CloseActivePopupAsync();
        if (_windowRegistry.TryGet(Identifier, out var window)) window.FocusManager.ForceResetToWindowRoot();
    }
}
