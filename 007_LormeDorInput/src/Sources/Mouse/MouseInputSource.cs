using LormeDor.Input.Enums;
using LormeDor.Input.Events;
using LormeDor.Input.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;

namespace LormeDor.Input.Sources.Mouse;

/// <summary>
/// Mouse input source: forwards WinUI's native pointer events to the LormeDor
/// input pipeline. Sibling of <c>GamepadInputSource</c> — only the side buttons
/// are mapped today (<see cref="NavigationButton.PrevTab"/> / <see cref="NavigationButton.NextTab"/>).
/// </summary>
/// <remarks>
/// The side buttons are read from <see cref="PointerPointProperties"/> on
/// <c>UIElement.PointerPressed</c> / <c>PointerReleased</c> of the window's root
/// content element. Routed events fire on the UI thread, so no marshalling is needed.
/// </remarks>
public sealed class MouseInputSource : IInputSource, IDisposable
{
	private readonly ILogger _logger;
	private FrameworkElement? _root;
	private NavigationButton _pressed;
	private bool _disposed;
	private readonly MouseMapper _mapper = new();

	public MouseInputSource(ILogger<MouseInputSource> logger)
	{
		_logger = logger;
		InputMapper = _mapper;
	}

	public RawInputSourceType SourceType { get; } = RawInputSourceType.Mouse;
	public InputDeviceType InputDeviceType { get; }
	public IRawInputMapper InputMapper { get; }

	public event EventHandler<RawInputEvent>? InputReceived;

	public void Attach(Microsoft.Maui.Controls.Window window)
	{
		// Re-attaching first unhooks any previous root, so handlers never stay subscribed on two
		// elements and are never added twice to the same one.
		Detach();
		if (window?.Handler?.PlatformView is Microsoft.Maui.MauiWinUIWindow nativeWin
			&& nativeWin.Content is FrameworkElement rootElement)
		{
			_root = rootElement;
			_root.PointerPressed += OnPointerPressed;
			_root.PointerReleased += OnPointerReleased;
		}
		else // Window not fully initialised yet — wait for the handler to land.
		{
			// A null window passes the pattern test above and would throw here with a
			// NullReferenceException.
			window!.HandlerChanged += OnWindowHandlerChanged;
		}

		// The local handler removes itself before retrying, so each handler change triggers at
		// most one re-attach; if the handler still has no WinUI root, the retry subscribes again.
		void OnWindowHandlerChanged(object? s, EventArgs e)
		{
			window.HandlerChanged -= OnWindowHandlerChanged;
			Attach(window);
		}
	}

	public void Detach()
	{
		if (_root == null) return;
		_root.PointerPressed -= OnPointerPressed;
		_root.PointerReleased -= OnPointerReleased;
		_root = null;
		// Clearing the pressed set means a button held during detach never gets a ButtonUp, and
		// pressing it after re-attach emits a fresh ButtonDown.
		_pressed = NavigationButton.None;
	}

	public void Dispose()
	{
		if (_disposed) return;
		_disposed = true;
		Detach();
	}

	// --- Pointer handlers ---------------------------------------------------

	void OnPointerPressed(object sender, PointerRoutedEventArgs e)
	{
		var point = e.GetCurrentPoint((UIElement)sender);
		var props = point.Properties;
		long ts = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		bool forwarded = false;
		// Both side buttons are checked on every press, so a second button pressed while the first
		// is held is still seen; EmitDownIfNew drops the one already tracked.
		if (props.IsXButton1Pressed)
			forwarded |= EmitDownIfNew(NavigationButton.PrevTab, MouseButton.XButton1, ts);
		if (props.IsXButton2Pressed)
			forwarded |= EmitDownIfNew(NavigationButton.NextTab, MouseButton.XButton2, ts);
		// The event is marked handled only when a side button was forwarded, so ordinary clicks
		// keep routing to the controls.
		if (forwarded) e.Handled = true;
	}

	void OnPointerReleased(object sender, PointerRoutedEventArgs e)
	{
		var point = e.GetCurrentPoint((UIElement)sender);
		var props = point.Properties;
		long ts = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		// PointerUpdateKind tells which button just transitioned on a release.
		// ButtonUp is only emitted for buttons tracked as pressed in `_pressed`.
		var kind = props.PointerUpdateKind;
		bool forwarded = false;
		// Release is decided from PointerUpdateKind, because the properties no longer report the
		// released button as pressed.
		if (kind == PointerUpdateKind.XButton1Released)
			forwarded |= EmitUpIfSet(NavigationButton.PrevTab, MouseButton.XButton1, ts);
		else if (kind == PointerUpdateKind.XButton2Released)
			forwarded |= EmitUpIfSet(NavigationButton.NextTab, MouseButton.XButton2, ts);
		if (forwarded) e.Handled = true;
	}

	/// <summary>
	/// Emits ButtonDown only when the flag was not already in _pressed; a repeated press of a held
	/// button returns false and emits nothing.
	/// </summary>
	bool EmitDownIfNew(NavigationButton flag, MouseButton code, long tsMs)
	{
		var before = _pressed;
		_pressed |= flag;
		if (_pressed == before) return false;
		InputReceived?.Invoke(this, new RawInputEvent(SourceType, RawInputType.ButtonDown, tsMs, code, 1f));
		return true;
	}

	/// <summary>
	/// A release for a button that was never tracked (for example pressed before Attach) is
	/// ignored, so downstream never sees an unmatched ButtonUp.
	/// </summary>
	bool EmitUpIfSet(NavigationButton flag, MouseButton code, long tsMs)
	{
		if ((_pressed & flag) == 0) return false;
		_pressed &= ~flag;
		InputReceived?.Invoke(this, new RawInputEvent(SourceType, RawInputType.ButtonUp, tsMs, code, 0f));
		return true;
	}
}
