using LormeDor.Input.Enums;
using LormeDor.Input.Events;
using LormeDor.Input.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Controls;
using Windows.System;

namespace LormeDor.Input.Sources.Keyboard;

/// <summary>
/// Keyboard input source: forwards WinUI's native key events to the LormeDor
/// input pipeline. Attaches <c>PreviewKeyDown</c> / <c>PreviewKeyUp</c> at the
/// Window's root content element.
/// </summary>
/// <remarks>
/// ButtonDown は押下状態が変化したときだけ転送する (auto-repeat は転送しない)。
/// KeyUp は対応するキーであれば ButtonUp を forward する。
/// </remarks>
public sealed class KeyboardInputSource : IInputSource, IDisposable
{
	private readonly ILogger _logger;
	private FrameworkElement? _root;
	private NavigationButton _pressed;
	private bool _disposed;
	private readonly KeyboardMapper _mapper = new();

	public KeyboardInputSource(ILogger<KeyboardInputSource> logger)
	{
		_logger = logger;
		InputMapper = _mapper;
	}

	public RawInputSourceType SourceType { get; } = RawInputSourceType.Keyboard;
	public InputDeviceType InputDeviceType { get; } = InputDeviceType.Keyboard;
	public IRawInputMapper InputMapper { get; }

	public event EventHandler<RawInputEvent>? InputReceived;

	/// <summary>
	/// When true, navigation-key forwarding is suppressed while a text-editing control
	/// (TextBox / PasswordBox / RichEditBox) holds focus, so cursoring inside the field
	/// is not stolen for navigation. Defaults to false.
	/// </summary>
	public bool AllowTextInputsToKeepArrows { get; set; }

	public void Attach(Microsoft.Maui.Controls.Window window)
	{
		Detach();

		// MAUI Window → MauiWinUIWindow.Content : FrameworkElement
		if (window?.Handler?.PlatformView is Microsoft.Maui.MauiWinUIWindow nativeWin
			&& nativeWin.Content is FrameworkElement rootElement)
		{
			_root = rootElement;
			_root.PreviewKeyDown += OnPreviewKeyDown;
			_root.PreviewKeyUp += OnPreviewKeyUp;
		}
		else // Window not fully initialised yet — wait for the handler to land.
		{
			window!.HandlerChanged += OnWindowHandlerChanged;
		}
		void OnWindowHandlerChanged(object? s, EventArgs e)
		{
			window.HandlerChanged -= OnWindowHandlerChanged;
			Attach(window);
		}
	}

	public void Detach()
	{
		if(_root == null) return;
		_root.PreviewKeyDown -= OnPreviewKeyDown;
		_root.PreviewKeyUp -= OnPreviewKeyUp;
		_root = null;
		_pressed = NavigationButton.None;
	}

	public void Dispose()
	{
		if (_disposed) return;
		_disposed = true;
		Detach();
	}

	// ── Key handlers ──────────────────────────────────────────────────────────
	private void OnPreviewKeyDown(object sender, KeyRoutedEventArgs e)
	{
		// Keys that are not in KeyboardMapper.KeyToNav return before Handled is set, so typing and
		// shortcuts keep reaching the focused control.
		var nav = MapKeyToNavigationButton(e.Key);
		if (nav == NavigationButton.None) return;

		// This check comes before Handled is set, so while a text field has focus the key stays
		// with the field and the pressed set is left as is.
		if (AllowTextInputsToKeepArrows && IsTextEditingFocused(_root))
			return;

		// The key is consumed even when it is an auto-repeat that emits nothing, so held arrows do
		// not also move focus natively.
		e.Handled = true;

		var before = _pressed;
		_pressed |= nav;
		// Space and Enter both map to Accept, so while one is held, pressing the other changes
		// nothing and emits no second ButtonDown.
		if (_pressed == before)
			return; // state 変化なし(auto-repeat など)

		long tsMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		var rawEvent = new RawInputEvent(SourceType, RawInputType.ButtonDown, tsMs, e.Key, 1f);
		InputReceived?.Invoke(this, rawEvent);
	}

	private void OnPreviewKeyUp(object sender, KeyRoutedEventArgs e)
	{
		var nav = MapKeyToNavigationButton(e.Key);
		if (nav == NavigationButton.None) return;
		if (AllowTextInputsToKeepArrows && IsTextEditingFocused(_root))
			return;

		// Always consume so other handlers don't react either.
		e.Handled = true;

		// Unlike the press path, ButtonUp is emitted even when the key was not tracked as pressed,
		// for example when it went down before Attach.
		_pressed &= ~nav;

		long tsMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		var rawEvent = new RawInputEvent(SourceType, RawInputType.ButtonUp, tsMs, e.Key, 0f);
		InputReceived?.Invoke(this, rawEvent);
	}

	// ── Helpers ───────────────────────────────────────────────────────────────
	private static NavigationButton MapKeyToNavigationButton(VirtualKey key)
		=> KeyboardMapper.KeyToNav.GetValueOrDefault(key, NavigationButton.None);

	/// <summary>
	/// Returns true when the currently focused element is a text-editing control.
	/// </summary>
	private static bool IsTextEditingFocused(FrameworkElement? root)
	{
		// Any failure while querying focus counts as "not editing", so a focus lookup problem
		// never blocks navigation.
		try
		{
			var focused = FocusManager.GetFocusedElement(root?.XamlRoot) as FrameworkElement;
			return focused is TextBox or PasswordBox or RichEditBox;
		}
		catch
		{
			return false;
		}
	}
}
