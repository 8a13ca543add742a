// Stands in for Microsoft.UI.Xaml (WinUI 3 of the Windows App SDK): dependency objects and
// properties, the element tree (UIElement, FrameworkElement), Window, Application and the small
// value types. Nothing is drawn: elements keep their values, their parent/child links and their
// events, so code that walks the tree, reads or sets values and raises events runs without a
// Windows desktop.
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;

namespace Microsoft.UI.Xaml
{
	public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);
	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
	public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);
	public delegate void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e);

	/// <summary>
	/// The args carry nothing here, so a changed callback cannot read the change; WinUI's
	/// DependencyPropertyChangedEventArgs give the Property, OldValue and NewValue.
	/// </summary>
	public sealed class DependencyPropertyChangedEventArgs { }

	public class PropertyMetadata
	{
		public PropertyMetadata(object defaultValue) : this(defaultValue, null) { }
		public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
		{
			DefaultValue = defaultValue; PropertyChangedCallback = propertyChangedCallback;
		}
		public object DefaultValue { get; }
		public PropertyChangedCallback PropertyChangedCallback { get; }
	}

	public sealed class DependencyProperty
	{
		private DependencyProperty(Type propertyType, PropertyMetadata metadata)
		{
			PropertyType = propertyType; Metadata = metadata;
		}
		public Type PropertyType { get; }
		internal PropertyMetadata Metadata { get; }

		public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
			=> new(propertyType, typeMetadata);
		public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
			=> new(propertyType, defaultMetadata);

		internal object DefaultValue
			=> Metadata?.DefaultValue ?? (PropertyType.IsValueType ? Activator.CreateInstance(PropertyType) : null);
	}

	/// <summary>Keeps property values in a dictionary and calls the property's changed callback on change.</summary>
	public class DependencyObject
	{
		private readonly Dictionary<DependencyProperty, object> _values = new();

		public DependencyObject() { DispatcherQueue = DispatcherQueue.GetForCurrentThread(); }

		public DispatcherQueue DispatcherQueue { get; }

		public object GetValue(DependencyProperty dp) => _values.TryGetValue(dp, out var v) ? v : dp.DefaultValue;

		public void SetValue(DependencyProperty dp, object value)
		{
			var old = GetValue(dp);
			_values[dp] = value;
			if (!Equals(old, value)) dp.Metadata?.PropertyChangedCallback?.Invoke(this, new DependencyPropertyChangedEventArgs());
		}

		/// <summary>Drops the local value, so the property reads its default again.</summary>
		public void ClearValue(DependencyProperty dp)
		{
			var old = GetValue(dp);
			_values.Remove(dp);
			if (!Equals(old, dp.DefaultValue)) dp.Metadata?.PropertyChangedCallback?.Invoke(this, new DependencyPropertyChangedEventArgs());
		}
	}

	public enum Visibility { Visible = 0, Collapsed = 1 }
	public enum HorizontalAlignment { Left = 0, Center = 1, Right = 2, Stretch = 3 }
	public enum VerticalAlignment { Top = 0, Center = 1, Bottom = 2, Stretch = 3 }
	public enum TextWrapping { Wrap = 2 }
	public enum TextAlignment { Center = 0, Left = 1, Right = 2 }
	public enum FocusState { Keyboard = 2, Programmatic = 3 }

	public struct Thickness
	{
		public Thickness(double uniformLength) { Left = Top = Right = Bottom = uniformLength; }
		public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public double Left { get; set; }
		public double Top { get; set; }
		public double Right { get; set; }
		public double Bottom { get; set; }
	}

	public class RoutedEventArgs : EventArgs
	{
		public object OriginalSource { get; set; }
	}

	public sealed class SizeChangedEventArgs : RoutedEventArgs { }

	public sealed class UnhandledExceptionEventArgs
	{
		public UnhandledExceptionEventArgs(Exception exception) { Exception = exception; Message = exception?.Message; }
		public bool Handled { get; set; }
		public Exception Exception { get; }
		public string Message { get; }
	}

	public sealed class RoutedEvent
	{
		internal RoutedEvent(string name) { }
	}

	public class DataTemplate : DependencyObject { }

	public class Style : DependencyObject
	{
		public Style(Type targetType) { }
		public SetterBaseCollection Setters { get; } = new();
	}

	public class SetterBase : DependencyObject { }

	public sealed class SetterBaseCollection : System.Collections.ObjectModel.Collection<SetterBase> { }

	public sealed class Setter : SetterBase
	{
		/// <summary>
		/// The property and value are dropped, so a Style here applies nothing; WinUI's Setter
		/// keeps them as Property and Value.
		/// </summary>
		public Setter(DependencyProperty targetProperty, object value) { }
	}

	public enum LineStackingStrategy { BlockLineHeight = 1 }

	public class ResourceDictionary : Dictionary<object, object> { }

	/// <summary>Root of an element tree shown in a window.</summary>
	public sealed class XamlRoot
	{
		internal XamlRoot() { }
		/// <summary>
		/// The size stays at 1280 by 800 unless code inside this assembly sets it, and Changed
		/// below is never raised; WinUI's XamlRoot reports the live size of the window content and
		/// raises Changed when it changes.
		/// </summary>
		public Size Size { get; internal set; } = new(1280, 800);
		public event TypedEventHandler<XamlRoot, XamlRootChangedEventArgs> Changed { add { } remove { } }
	}

	public sealed class XamlRootChangedEventArgs { }

	public class UIElement : DependencyObject
	{
		public static DependencyProperty VisibilityProperty { get; } = DependencyProperty.Register(nameof(Visibility), typeof(Visibility), typeof(UIElement), new PropertyMetadata(Visibility.Visible));

		public static RoutedEvent PointerPressedEvent { get; } = new(nameof(PointerPressed));
		public static RoutedEvent PointerReleasedEvent { get; } = new(nameof(PointerReleased));
		public static RoutedEvent PointerWheelChangedEvent { get; } = new(nameof(PointerWheelChanged));
		public static RoutedEvent KeyDownEvent { get; } = new(nameof(KeyDown));
		public static RoutedEvent KeyUpEvent { get; } = new(nameof(KeyUp));

		private readonly List<(RoutedEvent Event, Delegate Handler)> _handlers = new();
		private XamlRoot _ownXamlRoot;

		internal UIElement VisualParent { get; set; }
		internal virtual IEnumerable<UIElement> VisualChildren => Array.Empty<UIElement>();

		public Visibility Visibility { get => (Visibility)GetValue(VisibilityProperty); set => SetValue(VisibilityProperty, value); }
		public static DependencyProperty IsTabStopProperty { get; } = DependencyProperty.Register(nameof(IsTabStop), typeof(bool), typeof(UIElement), new PropertyMetadata(false));
		public static DependencyProperty UseSystemFocusVisualsProperty { get; } = DependencyProperty.Register(nameof(UseSystemFocusVisuals), typeof(bool), typeof(UIElement), new PropertyMetadata(true));
		public static DependencyProperty AllowFocusOnInteractionProperty { get; } = DependencyProperty.Register(nameof(AllowFocusOnInteraction), typeof(bool), typeof(UIElement), new PropertyMetadata(true));
		public static RoutedEvent PointerCanceledEvent { get; } = new(nameof(PointerCanceled));

		public bool IsTabStop { get => (bool)GetValue(IsTabStopProperty); set => SetValue(IsTabStopProperty, value); }
		public bool UseSystemFocusVisuals { get => (bool)GetValue(UseSystemFocusVisualsProperty); set => SetValue(UseSystemFocusVisualsProperty, value); }
		public bool AllowFocusOnInteraction { get => (bool)GetValue(AllowFocusOnInteractionProperty); set => SetValue(AllowFocusOnInteractionProperty, value); }
		public bool Focus(FocusState value) => Microsoft.UI.Xaml.Input.FocusManager.Focus(this, value);
		public Size RenderSize { get; internal set; }
		public Microsoft.UI.Xaml.Input.XYFocusKeyboardNavigationMode XYFocusKeyboardNavigation { get; set; }

		/// <summary>The XamlRoot of the window the element is shown in (null while outside a window).</summary>
		public XamlRoot XamlRoot
		{
			get
			{
				for (var e = this; e != null; e = e.VisualParent)
					if (e._ownXamlRoot != null) return e._ownXamlRoot;
				return null;
			}
			set => _ownXamlRoot = value;
		}

		public event KeyEventHandler KeyDown;
		public event KeyEventHandler KeyUp;
		public event KeyEventHandler PreviewKeyDown;
		public event KeyEventHandler PreviewKeyUp;
		// No pointer reaches an element here: of the pointer events only the wheel is raised (RaisePointerWheelChanged).
		public event PointerEventHandler PointerPressed { add { } remove { } }
		public event PointerEventHandler PointerReleased { add { } remove { } }
		public event PointerEventHandler PointerEntered { add { } remove { } }
		public event PointerEventHandler PointerExited { add { } remove { } }
		public event PointerEventHandler PointerMoved { add { } remove { } }
		public event PointerEventHandler PointerCanceled { add { } remove { } }
		public event PointerEventHandler PointerWheelChanged;
		public event RoutedEventHandler GotFocus;
		public event RoutedEventHandler LostFocus;

		/// <summary>
		/// The handledEventsToo flag is ignored: RouteKey calls AddHandler listeners even after a
		/// handler has marked the event handled. WinUI skips such listeners for handled events
		/// unless the flag is true.
		/// </summary>
		public void AddHandler(RoutedEvent routedEvent, object handler, bool handledEventsToo) => _handlers.Add((routedEvent, (Delegate)handler));

		/// <summary>
		/// Raises a key event at this element, as WinUI routes a key to the focused element: the
		/// preview tunnels from the root down to it, then the plain event bubbles back up to the
		/// root, each until a handler marks it handled; AddHandler listeners hear it either way.
		/// </summary>
		public void RaiseKeyDown(KeyRoutedEventArgs e) => RouteKey(e, down: true);

		public void RaiseKeyUp(KeyRoutedEventArgs e) => RouteKey(e, down: false);

		private void RouteKey(KeyRoutedEventArgs e, bool down)
		{
			var path = new List<UIElement>();
			for (var element = this; element != null; element = element.VisualParent) path.Add(element);
			e.OriginalSource ??= this;
			for (var i = path.Count - 1; i >= 0 && !e.Handled; i--)
				(down ? path[i].PreviewKeyDown : path[i].PreviewKeyUp)?.Invoke(path[i], e);
			foreach (var element in path)
			{
				if (!e.Handled) (down ? element.KeyDown : element.KeyUp)?.Invoke(element, e);
				element.Invoke(down ? KeyDownEvent : KeyUpEvent, e);
			}
		}

		public void RaisePointerWheelChanged(PointerRoutedEventArgs e) { PointerWheelChanged?.Invoke(this, e); Invoke(PointerWheelChangedEvent, e); }
		internal void RaiseGotFocus() => GotFocus?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
		internal void RaiseLostFocus() => LostFocus?.Invoke(this, new RoutedEventArgs { OriginalSource = this });

		private void Invoke(RoutedEvent routedEvent, RoutedEventArgs e)
		{
			foreach (var h in _handlers.Where(h => h.Event == routedEvent).ToList()) h.Handler.DynamicInvoke(this, e);
		}

		/// <summary>
		/// This stub always reports success and tracks no capture; WinUI returns false when the
		/// pointer cannot be captured.
		/// </summary>
		public bool CapturePointer(Microsoft.UI.Xaml.Input.Pointer value) => true;
		public void ReleasePointerCapture(Microsoft.UI.Xaml.Input.Pointer value) { }

		public void InvalidateMeasure() { }

		/// <summary>
		/// This always gives an identity transform, since no layout runs here; WinUI returns the
		/// transform from this element's position to the given element's.
		/// </summary>
		public GeneralTransform TransformToVisual(UIElement visual) => new MatrixTransform();
		public void StartBringIntoView(BringIntoViewOptions options) { }
	}

	public class BringIntoViewOptions
	{
		public bool AnimationDesired { get; set; } = true;
		public double HorizontalAlignmentRatio { get; set; } = double.NaN;
		public double VerticalAlignmentRatio { get; set; } = double.NaN;
		public double HorizontalOffset { get; set; }
		public double VerticalOffset { get; set; }
	}

	public class FrameworkElement : UIElement
	{
		public static DependencyProperty WidthProperty { get; } = DependencyProperty.Register(nameof(Width), typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));
		public static DependencyProperty HeightProperty { get; } = DependencyProperty.Register(nameof(Height), typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));
		public static DependencyProperty MarginProperty { get; } = DependencyProperty.Register(nameof(Margin), typeof(Thickness), typeof(FrameworkElement), new PropertyMetadata(default(Thickness)));
		public static DependencyProperty TagProperty { get; } = DependencyProperty.Register(nameof(Tag), typeof(object), typeof(FrameworkElement), new PropertyMetadata(null));
		public static DependencyProperty DataContextProperty { get; } = DependencyProperty.Register(nameof(DataContext), typeof(object), typeof(FrameworkElement), new PropertyMetadata(null));
		public static DependencyProperty FocusVisualPrimaryThicknessProperty { get; } = DependencyProperty.Register(nameof(FocusVisualPrimaryThickness), typeof(Thickness), typeof(FrameworkElement), new PropertyMetadata(new Thickness(2)));
		public static DependencyProperty FocusVisualSecondaryThicknessProperty { get; } = DependencyProperty.Register(nameof(FocusVisualSecondaryThickness), typeof(Thickness), typeof(FrameworkElement), new PropertyMetadata(new Thickness(1)));

		private bool _isLoaded;

		public double Width { get => (double)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
		public double Height { get => (double)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
		public double MinWidth { get; set; }
		public double MinHeight { get; set; }
		/// <summary>
		/// Only code inside this assembly sets RenderSize, so without that ActualWidth and
		/// ActualHeight stay 0; WinUI fills them from layout.
		/// </summary>
		public double ActualWidth => RenderSize.Width;
		public double ActualHeight => RenderSize.Height;
		public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
		public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;
		public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;
		public string Name { get; set; } = string.Empty;
		public object Tag { get => GetValue(TagProperty); set => SetValue(TagProperty, value); }
		public object DataContext { get => GetValue(DataContextProperty); set => SetValue(DataContextProperty, value); }
		public bool UseLayoutRounding { get; set; } = true;
		public Thickness FocusVisualPrimaryThickness { get => (Thickness)GetValue(FocusVisualPrimaryThicknessProperty); set => SetValue(FocusVisualPrimaryThicknessProperty, value); }
		public Thickness FocusVisualSecondaryThickness { get => (Thickness)GetValue(FocusVisualSecondaryThicknessProperty); set => SetValue(FocusVisualSecondaryThicknessProperty, value); }
		public bool IsLoaded => _isLoaded;

		/// <summary>The logical parent: the element this one was placed in.</summary>
		public DependencyObject Parent => VisualParent;

		public event RoutedEventHandler Loaded;
		public event RoutedEventHandler Unloaded;
		/// <summary>
		/// SizeChanged keeps no handlers and is never raised here; WinUI raises it after layout
		/// when the element's size changes.
		/// </summary>
		public event SizeChangedEventHandler SizeChanged { add { } remove { } }

		/// <summary>Marks the element and its children as loaded and raises Loaded.</summary>
		public void RaiseLoaded()
		{
			if (_isLoaded) return;
			_isLoaded = true;
			Loaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
			foreach (var child in VisualChildren.OfType<FrameworkElement>().ToList()) child.RaiseLoaded();
		}

		/// <summary>
		/// Marks the element and its children as unloaded. As in WinUI, Unloaded is raised a moment
		/// later, and not at all when the element is back in the tree by then (moved to a new parent).
		/// </summary>
		public void RaiseUnloaded()
		{
			if (!_isLoaded) return;
			_isLoaded = false;
			foreach (var child in VisualChildren.OfType<FrameworkElement>().ToList()) child.RaiseUnloaded();
			void Raise() { if (!_isLoaded) Unloaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); }
			if (DispatcherQueue?.TryEnqueue(Raise) != true) Raise();
		}

		/// <summary>Links a child into the tree (used by the containers' Content/Child/Children).</summary>
		protected internal void AdoptChild(object child)
		{
			if (child is UIElement e)
			{
				e.VisualParent = this;
				if (IsLoaded && e is FrameworkElement fe) fe.RaiseLoaded();
			}
		}

		protected internal void ReleaseChild(object child)
		{
			if (child is UIElement e && e.VisualParent == this)
			{
				e.VisualParent = null;
				if (e is FrameworkElement fe) fe.RaiseUnloaded();
			}
		}
	}

	public class Window
	{
		private UIElement _content;
		private XamlRoot _xamlRoot;

		public Window()
		{
			AppWindow = Microsoft.UI.Windowing.AppWindow.GetFromWindowId(Microsoft.UI.Win32Interop.GetWindowIdFromWindow(WinRT.Interop.WindowNative.GetWindowHandle(this)));
			// The first window built becomes Current here and keeps it until it closes; in WinUI 3
			// desktop apps Window.Current returns null.
			Current ??= this;
		}

		public static Window Current { get; private set; }

		public Microsoft.UI.Windowing.AppWindow AppWindow { get; }
		public bool Visible { get; private set; }

		public UIElement Content
		{
			get => _content;
			set
			{
				if (_content is FrameworkElement old) old.RaiseUnloaded();
				if (_content != null) _content.XamlRoot = null;
				_content = value;
				if (value != null)
				{
					value.VisualParent = null;
					_xamlRoot ??= new XamlRoot();
					value.XamlRoot = _xamlRoot;
					if (Visible && value is FrameworkElement fe) fe.RaiseLoaded();
				}
			}
		}

		public event TypedEventHandler<object, WindowActivatedEventArgs> Activated;
		public event TypedEventHandler<object, WindowEventArgs> Closed;
		public event TypedEventHandler<object, WindowVisibilityChangedEventArgs> VisibilityChanged;

		public void Activate()
		{
			var wasVisible = Visible;
			Visible = true;
			if (!wasVisible)
			{
				VisibilityChanged?.Invoke(this, new WindowVisibilityChangedEventArgs(true));
				(_content as FrameworkElement)?.RaiseLoaded();
			}
			Activated?.Invoke(this, new WindowActivatedEventArgs(WindowActivationState.CodeActivated));
		}

		public void Close()
		{
			var args = new WindowEventArgs();
			Closed?.Invoke(this, args);
			if (args.Handled) return;
			Visible = false;
			(_content as FrameworkElement)?.RaiseUnloaded();
			AppWindow.Destroy();
			if (Current == this) Current = null;
		}
	}

	public enum WindowActivationState { CodeActivated = 0, Deactivated = 1 }

	public sealed class WindowActivatedEventArgs
	{
		/// <summary>
		/// The state is dropped; WinUI's args expose it as WindowActivationState.
		/// </summary>
		public WindowActivatedEventArgs(WindowActivationState state) { }
	}

	public sealed class WindowEventArgs { public bool Handled { get; set; } }

	public sealed class WindowVisibilityChangedEventArgs
	{
		public WindowVisibilityChangedEventArgs(bool visible) { }
	}

	public class LaunchActivatedEventArgs { }

	/// <summary>The WinUI application object: one per process, with its resources and its unhandled-exception event.</summary>
	public class Application
	{
		public Application() { Current = this; }

		public static Application Current { get; private set; }

		public ResourceDictionary Resources { get; set; } = new();
		public bool IsExiting { get; private set; }

		public event UnhandledExceptionEventHandler UnhandledException;

		/// <summary>Raises UnhandledException; returns whether a handler marked it handled.</summary>
		public bool RaiseUnhandledException(Exception exception)
		{
			var args = new UnhandledExceptionEventArgs(exception);
			UnhandledException?.Invoke(this, args);
			return args.Handled;
		}

		protected virtual void OnLaunched(LaunchActivatedEventArgs args) { }

		/// <summary>Starts the application as the platform would: OnLaunched (the app reads no launch arguments).</summary>
		public void Launch(string arguments) => OnLaunched(new LaunchActivatedEventArgs());

		/// <summary>
		/// Stands in for the method the WinUI XAML compiler generates from App.xaml. The WinUI App.xaml
		/// holds no state of its own here (its resources are the MAUI app's), so there is nothing to load.
		/// </summary>
		protected void InitializeComponent() { }

		public event EventHandler Exiting;

		/// <summary>
		/// Here Exit only marks the app as exiting and raises Exiting once, and the process keeps
		/// running; WinUI's Application.Exit shuts the app down.
		/// </summary>
		public void Exit()
		{
			if (IsExiting) return;
			IsExiting = true;
			Exiting?.Invoke(this, EventArgs.Empty);
		}
	}
}
