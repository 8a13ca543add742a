/*
 * A content card whose overlay can be opened from a view command and which holds a nested sources
 * dropdown. Two bindable flags, ScopedOverlay and ShowSources, drive both parts: their change
 * callbacks push or pop focus scopes on a ZendaviaWindow's FocusManager and then recompute overlay
 * visibility. A static field tracks which card's dropdown was last opened, so opening a dropdown
 * on one card closes it on another. Cancel unwinds the dropdown before the overlay, and a handler
 * change or a new binding context resets the open state.
 */
using Zendavia.Resources.Strings;
using System;
using System.Windows.Input;
using LormeDor.Focus;
using Zendavia.ConditionalRendering;
using Zendavia.ViewModels.Library;
using Zendavia.Windowing;

namespace Zendavia.Controls;

public partial class LibraryCardLite : SplitFocusContentButton, IFocusView, IFocusCommand, IFocusCancel
{
    /// <summary>
    /// Shared by every instance. It is cleared only by the card it points to, so a closing card
    /// never clears another card's entry.
    /// </summary>
    private static LibraryCardLite? _currentlyOpenSourcesCard;

    /// <summary>
    /// These hold the handles returned by PushScope. Each is disposed before a re-push and on pop,
    /// so a card keeps at most one overlay scope and one source scope.
    /// </summary>
    private IDisposable? _overlayScope;
    private IDisposable? _sourceScope;

    public static readonly BindableProperty ScopedOverlayProperty = BindableProperty.Create(nameof(ScopedOverlay),
        typeof(bool), typeof(LibraryCardLite), default(bool), BindingMode.TwoWay,
        propertyChanged: (b, _, _) => ((LibraryCardLite)b).OnScopedOverlayChanged());

    public bool ScopedOverlay
    {
        get => (bool)GetValue(ScopedOverlayProperty);
        set => SetValue(ScopedOverlayProperty, value);
    }

    public static readonly BindableProperty ShowSourcesProperty = BindableProperty.Create(nameof(ShowSources),
        typeof(bool), typeof(LibraryCardLite), default(bool), BindingMode.TwoWay,
        propertyChanged: (b, _, _) => ((LibraryCardLite)b).OnShowSourcesChanged());

    public bool ShowSources
    {
        get => (bool)GetValue(ShowSourcesProperty);
        set => SetValue(ShowSourcesProperty, value);
    }

    public ICommand ShowSourcesCommand { get; }
    public ICommand ViewCommand { get; }
    public ICommand CancelCommand { get; }
    public ICommand SelectSourceCommand { get; }

    public object? ViewParameter => null;
    public object? CancelParameter => null;

    // Scopes which element's focusables become detectable while active: the whole overlay,
    // or just the sources selector while the sources dropdown is open.
    protected VisualElement? OverlayScopeElement { get; set; }
    protected VisualElement? SourceScopeElement { get; set; }

    public LibraryCardLite()
    {
        InitializeComponent();
        ShowSourcesCommand = new Command(ToggleShowSources);
        ViewCommand = new Command(ShowViewOverlay);
        CancelCommand = new Command(Cancel);
        SelectSourceCommand = new Command<object>(SelectSource);

        // The overlay follows IsOverlayVisible, which GetOverlayVisibleCore feeds, while the
        // dropdown follows ShowSources directly.
        OverlayScope.SetBinding(IsVisibleProperty, new Binding(nameof(IsOverlayVisible), source: this));
        ShowSourcesSelector.SetBinding(IsVisibleProperty, new Binding(nameof(ShowSources), source: this));
        SourceSelectionButton.SetBinding(ContentButton.CommandProperty, new Binding(nameof(ShowSourcesCommand), source: this));

        OverlayScopeElement = OverlayScope;
        SourceScopeElement = SourceScope;

        // No property-changed callback has fired yet, so the initial visibility is computed here.
        UpdateOverlayVisible();
    }

    /// <summary>
    /// The overlay is visible when base input holds it, when it was opened through the view
    /// command, or while the dropdown is open.
    /// </summary>
    protected override bool GetOverlayVisibleCore() => base.GetOverlayVisibleCore() || ScopedOverlay || ShowSources;

    private void OnScopedOverlayChanged()
    {
        if (ScopedOverlay)
            PushOverlayScope();
        else
            PopOverlayScope();

        UpdateOverlayVisible();
    }

    private void OnShowSourcesChanged()
    {
        if (ShowSources)
        {
            _currentlyOpenSourcesCard = this;
            PushSourceScope();
        }
        else
        {
            // The tracker may already point at another card that opened its dropdown first, so it
            // is cleared only if it still points here.
            if (ReferenceEquals(_currentlyOpenSourcesCard, this))
                _currentlyOpenSourcesCard = null;

            PopSourceScope();
        }

        UpdateOverlayVisible();
    }

    protected override void OnOverlayInputChanged()
    {
        base.OnOverlayInputChanged();

        // Once neither hover nor pointer input keeps the overlay open, close a sources dropdown left open.
        if (!HoverOverlay && !PointerOverlay && ShowSources)
            ShowSources = false;
    }

    private void PushOverlayScope()
    {
        if (OverlayScopeElement is null)
            return;

        // Any earlier handle is disposed first, so pushing twice does not leave a stale scope
        // active.
        _overlayScope?.Dispose();

        // Without a ZendaviaWindow no scope is pushed, and the overlay shows without trapping
        // focus.
        if (Window is ZendaviaWindow zendaviaWindow)
            _overlayScope = zendaviaWindow.FocusManager.PushScope(OverlayScopeElement, this);
    }

    private void PopOverlayScope()
    {
        _overlayScope?.Dispose();
        _overlayScope = null;
    }

    private void PushSourceScope()
    {
        if (SourceScopeElement is null)
            return;

        _sourceScope?.Dispose();

        if (Window is ZendaviaWindow zendaviaWindow)
            _sourceScope = zendaviaWindow.FocusManager.PushScope(SourceScopeElement, this);
    }

    private void PopSourceScope()
    {
        _sourceScope?.Dispose();
        _sourceScope = null;
    }

    /// <summary>
    /// Both scope handles are released before the flags are reset. When the flags' change callbacks
    /// then run, their pop calls find null handles and do nothing.
    /// </summary>
    private void TeardownScopes()
    {
        if (ReferenceEquals(_currentlyOpenSourcesCard, this))
            _currentlyOpenSourcesCard = null;

        PopSourceScope();
        PopOverlayScope();

        if (ShowSources)
            SetValue(ShowSourcesProperty, false);
        if (ScopedOverlay)
            SetValue(ScopedOverlayProperty, false);
    }

    /// <summary>
    /// Runs before the platform handler changes, so no focus scope or open dropdown outlives the
    /// card's native view.
    /// </summary>
    protected override void OnHandlerChanging(HandlerChangingEventArgs args)
    {
        TeardownScopes();
        base.OnHandlerChanging(args);
    }

    protected override void OnBindingContextChanged()
    {
        // Sources dropdown is toggled per-card, so don't carry an open state across data contexts.
        ShowSources = false;

        base.OnBindingContextChanged();
    }

    /// <summary>
    /// Closing only clears the tracker when this card owns it. Opening first closes another card's
    /// dropdown, then takes the tracker.
    /// </summary>
    private void ToggleShowSources()
    {
        if (ShowSources)
        {
            ShowSources = false;

            if (ReferenceEquals(_currentlyOpenSourcesCard, this))
                _currentlyOpenSourcesCard = null;

            return;
        }

        // Opening this card's dropdown closes whichever other card's is open, non-silently
        // so the other card pops its scopes via OnShowSourcesChanged
        if (_currentlyOpenSourcesCard is not null && !ReferenceEquals(_currentlyOpenSourcesCard, this))
            _currentlyOpenSourcesCard.ShowSources = false;

        _currentlyOpenSourcesCard = this;
        ShowSources = true;
    }

    /// <summary>
    /// The view model command runs only when the context is a LibraryCardViewModel and the command
    /// accepts the parameter. The dropdown closes either way.
    /// </summary>
    private void SelectSource(object? parameter)
    {
        if (BindingContext is LibraryCardViewModel vm && vm.SetAsDefaultSourceCommand.CanExecute(parameter))
            vm.SetAsDefaultSourceCommand.Execute(parameter);

        // Close the sources dropdown once a source has been picked
        ShowSources = false;

        if (ReferenceEquals(_currentlyOpenSourcesCard, this))
            _currentlyOpenSourcesCard = null;
    }

    /// <summary>
    /// Setting the flag triggers OnScopedOverlayChanged, which pushes the overlay scope and shows
    /// the overlay.
    /// </summary>
    private void ShowViewOverlay()
    {
        if (!ScopedOverlay)
            ScopedOverlay = true;
    }

    /// <summary>
    /// Each call unwinds one layer. With both open, the first call closes only the dropdown and the
    /// second closes the overlay.
    /// </summary>
    private void Cancel()
    {
        if (ShowSources)
        {
            ShowSources = false;
            return;
        }

        if (ScopedOverlay)
            ScopedOverlay = false;
    }
}
