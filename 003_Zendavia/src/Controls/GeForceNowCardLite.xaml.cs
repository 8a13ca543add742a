/*
 * A card control whose overlay can be opened as a focus scope through its view and cancel
 * commands. Setting ScopedOverlay to true pushes a scope on the hosting window's focus manager for
 * the overlay element, and false disposes that scope. Overlay visibility is the base rule or
 * ScopedOverlay, kept in step through UpdateOverlayVisible. A change of handler tears the scope
 * down and clears the flag.
 */
using System.Windows.Input;
using Zendavia.Controls;
using Zendavia.Windowing;
using Microsoft.Maui.Controls;

namespace Zendavia.Controls;

public partial class GeForceNowCardLite : SplitFocusContentButton, LormeDor.Focus.IFocusView, LormeDor.Focus.IFocusCommand, LormeDor.Focus.IFocusCancel {
  public static readonly BindableProperty ScopedOverlayProperty =
    BindableProperty.Create(nameof(ScopedOverlay), typeof(bool), typeof(GeForceNowCardLite), false,
      propertyChanged: (b, _, _) => ((GeForceNowCardLite)b).OnScopedOverlayChanged());

  public bool ScopedOverlay {
    get => (bool)GetValue(ScopedOverlayProperty);
    set => SetValue(ScopedOverlayProperty, value);
  }

  public ICommand ViewCommand { get; }
  public ICommand CancelCommand { get; }

  public object? ViewParameter => null;
  public object? CancelParameter => null;

  protected VisualElement OverlayScopeElement { get; set; } = null!;
  private IDisposable? _overlayScope;

  public GeForceNowCardLite() {
    InitializeComponent();
    ViewCommand = new Command(ShowViewOverlay);
    CancelCommand = new Command(Cancel);
    // The overlay's visibility follows IsOverlayVisible, and the update call seeds it for the
    // starting state.
    OverlayScope.SetBinding(IsVisibleProperty, new Binding(nameof(IsOverlayVisible), source: this));
    OverlayScopeElement = OverlayScope;
    UpdateOverlayVisible();
  }

  protected override bool GetOverlayVisibleCore() => base.GetOverlayVisibleCore() || ScopedOverlay;

  private void OnScopedOverlayChanged() {
    if (ScopedOverlay) PushOverlayScope();
    else PopOverlayScope();

    UpdateOverlayVisible();
  }

  private void PushOverlayScope() {
    if (OverlayScopeElement is null) return;

    // Disposing any earlier scope first keeps at most one scope pushed for this card.
    _overlayScope?.Dispose();

    // No scope is pushed when the card is not in a ZendaviaWindow, yet the overlay is still shown.
    if (Window is ZendaviaWindow w)
      _overlayScope = w.FocusManager.PushScope(OverlayScopeElement, this);
  }

  private void PopOverlayScope() {
    _overlayScope?.Dispose();
    _overlayScope = null;
  }

  private void TeardownScopes() {
    PopOverlayScope();
    // Clearing the flag runs OnScopedOverlayChanged, whose pop finds nothing left, and refreshes
    // the overlay visibility.
    if (ScopedOverlay) SetValue(ScopedOverlayProperty, false);
  }

  /// <summary>
  /// Teardown runs before the base change so the scope is released while the card is still in its
  /// window.
  /// </summary>
  protected override void OnHandlerChanging(HandlerChangingEventArgs args) {
    TeardownScopes();
    base.OnHandlerChanging(args);
  }

  private void ShowViewOverlay() {
    if (!ScopedOverlay) ScopedOverlay = true;
  }

  private void Cancel() {
    if (ScopedOverlay) ScopedOverlay = false;
  }
}
