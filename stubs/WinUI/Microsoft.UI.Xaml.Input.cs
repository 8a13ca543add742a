// Stands in for Microsoft.UI.Xaml.Input (WinUI 3): routed key and pointer event arguments and the
// FocusManager. Focus is kept per XamlRoot; moving it walks the element tree in document order
// over enabled, visible tab stops (Control.IsTabStop), as keyboard navigation would.
using Microsoft.UI.Input;
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;
using Windows.System;

namespace Microsoft.UI.Xaml.Input
{
	/// <summary>
	/// TryFocusAsync and TryMoveFocus both end in Focus. Focus raises LostFocus on the old element,
	/// then GotFocus on the new one, and completes at once.
	/// </summary>
	public delegate void KeyEventHandler(object sender, KeyRoutedEventArgs e);
	public delegate void PointerEventHandler(object sender, PointerRoutedEventArgs e);

	public enum FocusNavigationDirection { Next = 0, Previous = 1, Up = 2, Down = 3, Left = 4, Right = 5 }
	public enum XYFocusKeyboardNavigationMode { Enabled = 1, Disabled = 2 }

	public sealed class KeyRoutedEventArgs : RoutedEventArgs
	{
		public KeyRoutedEventArgs(VirtualKey key) { Key = key; }
		public VirtualKey Key { get; }
		public bool Handled { get; set; }
	}

	public sealed class Pointer
	{
		public Pointer(uint pointerId, Microsoft.UI.Input.PointerDeviceType deviceType) { }
	}

	public sealed class PointerRoutedEventArgs : RoutedEventArgs
	{
		private readonly PointerPoint _point;
		public PointerRoutedEventArgs(Pointer pointer, PointerPoint point) { Pointer = pointer; _point = point; }
		public Pointer Pointer { get; }
		public bool Handled { get; set; }
		public PointerPoint GetCurrentPoint(UIElement relativeTo) => _point;
	}

	public sealed class FindNextElementOptions
	{
		public DependencyObject SearchRoot { get; set; }
	}

	public sealed class FocusMovementResult
	{
		internal FocusMovementResult(bool succeeded) { Succeeded = succeeded; }
		public bool Succeeded { get; }
	}

	public static class FocusManager
	{
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<XamlRoot, UIElement> _focused = new();

		public static event EventHandler<FocusManagerGotFocusEventArgs> GotFocus;
		public static event EventHandler<FocusManagerLostFocusEventArgs> LostFocus;

		public static object GetFocusedElement(XamlRoot xamlRoot)
		{
			if (xamlRoot is null) throw new ArgumentNullException(nameof(xamlRoot));
			if (_focused.TryGetValue(xamlRoot, out var e) && e.XamlRoot == xamlRoot) return e;
			return null;
		}

		public static IAsyncOperation<FocusMovementResult> TryFocusAsync(DependencyObject element, FocusState value)
			=> new TaskAsyncOperation<FocusMovementResult>(Task.FromResult(new FocusMovementResult(Focus(element, value))));

		public static bool TryMoveFocus(FocusNavigationDirection focusNavigationDirection, FindNextElementOptions focusNavigationOptions)
			=> FindNextElement(focusNavigationDirection, focusNavigationOptions) is { } next && Focus(next, FocusState.Keyboard);

		/// <summary>The next focusable element after (or before) the focused one, in document order.</summary>
		public static DependencyObject FindNextElement(FocusNavigationDirection focusNavigationDirection, FindNextElementOptions focusNavigationOptions)
		{
			if (focusNavigationOptions?.SearchRoot is not UIElement root || root.XamlRoot is null) return null;
			var candidates = Flatten(root).Where(IsFocusable).ToList();
			if (candidates.Count == 0) return null;
			var current = GetFocusedElement(root.XamlRoot) as UIElement;
			var index = current is null ? -1 : candidates.IndexOf(current);
			// Up, Down, Left and Right only step backward or forward through tab order here,
			// unlike WinUI, which picks the nearest element on screen.
			var backwards = focusNavigationDirection is FocusNavigationDirection.Previous or FocusNavigationDirection.Up or FocusNavigationDirection.Left;
			if (index < 0) return backwards ? candidates[^1] : candidates[0];
			var nextIndex = backwards ? index - 1 : index + 1;
			return nextIndex >= 0 && nextIndex < candidates.Count ? candidates[nextIndex] : null;
		}

		internal static bool Focus(DependencyObject element, FocusState state)
		{
			if (element is not UIElement e || e.XamlRoot is not { } root || !IsFocusable(e)) return false;
			var old = GetFocusedElement(root) as UIElement;
			if (old == e) return true;
			_focused.AddOrUpdate(root, e);
			if (old != null)
			{
				old.RaiseLostFocus();
				LostFocus?.Invoke(null, new FocusManagerLostFocusEventArgs());
			}
			e.RaiseGotFocus();
			GotFocus?.Invoke(null, new FocusManagerGotFocusEventArgs());
			return true;
		}

		internal static bool IsFocusable(UIElement e)
		{
			if (!e.IsTabStop || e is Control { IsEnabled: false }) return false;
			for (var cur = e; cur != null; cur = cur.VisualParent)
				if (cur.Visibility != Visibility.Visible) return false;
			return true;
		}

		private static IEnumerable<UIElement> Flatten(UIElement root)
		{
			yield return root;
			foreach (var child in root.VisualChildren)
				foreach (var d in Flatten(child))
					yield return d;
		}
	}

	public sealed class FocusManagerGotFocusEventArgs
	{
		internal FocusManagerGotFocusEventArgs() { }
	}

	public sealed class FocusManagerLostFocusEventArgs
	{
		internal FocusManagerLostFocusEventArgs() { }
	}
}
