// Stands in for Microsoft.UI.Windowing (Windows App SDK): AppWindow with its presenters and the
// display areas. Each window keeps its position, size and presenter as plain state and raises
// Changed (on a move or resize) and Closing as the desktop would; there is one display area of 1920x1080.
using Windows.Foundation;
using Windows.Graphics;

namespace Microsoft.UI.Windowing
{
	/// <summary>
	/// AppWindows are kept in a static table by WindowId, so each lookup of an id gives the same
	/// object until Destroy removes it. A new window starts overlapped at 100,100 with a size of
	/// 1280x800.
	/// </summary>
	public enum AppWindowPresenterKind { FullScreen = 2, Overlapped = 3 }
	public enum OverlappedPresenterState { Maximized = 0, Minimized = 1, Restored = 2 }
	public enum DisplayAreaFallback { None = 0, Nearest = 2 }

	public class AppWindowPresenter
	{
		internal AppWindowPresenter(AppWindowPresenterKind kind) { Kind = kind; }
		public AppWindowPresenterKind Kind { get; }
	}

	public sealed class FullScreenPresenter : AppWindowPresenter
	{
		private FullScreenPresenter() : base(AppWindowPresenterKind.FullScreen) { }
		public static FullScreenPresenter Create() => new();
	}

	public sealed class OverlappedPresenter : AppWindowPresenter
	{
		private OverlappedPresenter() : base(AppWindowPresenterKind.Overlapped) { }
		public static OverlappedPresenter Create() => new();
		public OverlappedPresenterState State { get; private set; } = OverlappedPresenterState.Restored;
		/// <summary>
		/// Maximize and Restore only set State here: position and size stay as they were and
		/// Changed is not raised, unlike WinUI, where the window itself is resized.
		/// </summary>
		public void Maximize() => State = OverlappedPresenterState.Maximized;
		public void Restore() => State = OverlappedPresenterState.Restored;
	}

	public sealed class AppWindowChangedEventArgs
	{
		public bool DidPositionChange { get; init; }
		public bool DidSizeChange { get; init; }
	}

	public sealed class AppWindowClosingEventArgs
	{
		public bool Cancel { get; set; }
	}

	public sealed class AppWindow
	{
		private static readonly Dictionary<WindowId, AppWindow> _windows = new();
		private PointInt32 _position = new(100, 100);
		private SizeInt32 _size = new(1280, 800);

		private AppWindow(WindowId id)
		{
			Id = id;
			Presenter = OverlappedPresenter.Create();
		}

		public WindowId Id { get; private set; }
		public AppWindowPresenter Presenter { get; private set; }
		public PointInt32 Position => _position;
		public SizeInt32 Size => _size;

		public event TypedEventHandler<AppWindow, AppWindowChangedEventArgs> Changed;
		public event TypedEventHandler<AppWindow, AppWindowClosingEventArgs> Closing;
		public event TypedEventHandler<AppWindow, object> Destroying;

		/// <summary>The AppWindow of a WinUI window, found by the id its handle maps to.</summary>
		public static AppWindow GetFromWindowId(WindowId windowId)
		{
			lock (_windows)
			{
				if (_windows.TryGetValue(windowId, out var w)) return w;
				var window = new AppWindow(windowId);
				_windows[windowId] = window;
				return window;
			}
		}

		public void MoveAndResize(RectInt32 rect)
		{
			var moved = rect.X != _position.X || rect.Y != _position.Y;
			var resized = rect.Width != _size.Width || rect.Height != _size.Height;
			_position = new PointInt32(rect.X, rect.Y);
			_size = new SizeInt32(rect.Width, rect.Height);
			if (moved || resized)
				Changed?.Invoke(this, new AppWindowChangedEventArgs { DidPositionChange = moved, DidSizeChange = resized });
		}

		public void SetPresenter(AppWindowPresenterKind appWindowPresenterKind)
		{
			if (Presenter.Kind == appWindowPresenterKind) return;
			Presenter = appWindowPresenterKind == AppWindowPresenterKind.FullScreen
				? FullScreenPresenter.Create()
				: OverlappedPresenter.Create();
		}

		/// <summary>Asks to close: raises Closing; returns false when a handler cancelled it.</summary>
		public bool RequestClose()
		{
			var args = new AppWindowClosingEventArgs();
			Closing?.Invoke(this, args);
			return !args.Cancel;
		}

		public void Destroy()
		{
			Destroying?.Invoke(this, null);
			lock (_windows) _windows.Remove(Id);
		}
	}

	public sealed class DisplayArea
	{
		private static readonly DisplayArea _primary = new(new RectInt32(0, 0, 1920, 1080), new RectInt32(0, 0, 1920, 1040));

		private DisplayArea(RectInt32 outerBounds, RectInt32 workArea) { OuterBounds = outerBounds; WorkArea = workArea; }

		public RectInt32 OuterBounds { get; }
		public RectInt32 WorkArea { get; }
		public bool IsPrimary => this == _primary;

		public static DisplayArea Primary => _primary;
		public static IReadOnlyList<DisplayArea> FindAll() => new[] { _primary };
		public static DisplayArea GetFromWindowId(WindowId windowId, DisplayAreaFallback displayAreaFallback) => _primary;
		public static DisplayArea GetFromRect(RectInt32 rect, DisplayAreaFallback displayAreaFallback)
		{
			var intersects = rect.X < _primary.OuterBounds.Width && rect.Y < _primary.OuterBounds.Height && rect.X + rect.Width > 0 && rect.Y + rect.Height > 0;
			return intersects || displayAreaFallback != DisplayAreaFallback.None ? _primary : null;
		}
	}
}
