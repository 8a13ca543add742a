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
	public delegate void DependencyPropertyChangedCallback(DependencyObject sender, DependencyProperty dp);
	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
	public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);
	public delegate void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e);

	public sealed class DependencyPropertyChangedEventArgs
	{
		public DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
		{
			Property = property; OldValue = oldValue; NewValue = newValue;
		}
		public DependencyProperty Property { get; }
		public object OldValue { get; }
		public object NewValue { get; }
	}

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
		private DependencyProperty(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
		{
			Name = name; PropertyType = propertyType; OwnerType = ownerType; Metadata = metadata;
		}
		public static object UnsetValue { get; } = new object();
		public string Name { get; }
		public Type PropertyType { get; }
		public Type OwnerType { get; }
		internal PropertyMetadata Metadata { get; }
		public PropertyMetadata GetMetadata(Type forType) => Metadata;

		public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
			=> new(name, propertyType, ownerType, typeMetadata);
		public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
			=> new(name, propertyType, ownerType, defaultMetadata);

		internal object DefaultValue
			=> Metadata?.DefaultValue ?? (PropertyType.IsValueType ? Activator.CreateInstance(PropertyType) : null);
	}

	/// <summary>Keeps property values in a dictionary and calls the registered callbacks on change.</summary>
	public class DependencyObject
	{
		private readonly Dictionary<DependencyProperty, object> _values = new();
		private readonly List<(long Token, DependencyProperty Property, DependencyPropertyChangedCallback Callback)> _callbacks = new();
		private long _nextToken;

		public DependencyObject() { DispatcherQueue = DispatcherQueue.GetForCurrentThread(); }

		public DispatcherQueue DispatcherQueue { get; }

		public object GetValue(DependencyProperty dp) => _values.TryGetValue(dp, out var v) ? v : dp.DefaultValue;

		public object ReadLocalValue(DependencyProperty dp) => _values.TryGetValue(dp, out var v) ? v : DependencyProperty.UnsetValue;

		public void SetValue(DependencyProperty dp, object value)
		{
			var old = GetValue(dp);
			_values[dp] = value;
			if (!Equals(old, value)) OnChanged(dp, old, value);
		}

		public void ClearValue(DependencyProperty dp)
		{
			var old = GetValue(dp);
			if (_values.Remove(dp) && !Equals(old, dp.DefaultValue)) OnChanged(dp, old, dp.DefaultValue);
		}

		public long RegisterPropertyChangedCallback(DependencyProperty dp, DependencyPropertyChangedCallback callback)
		{
			var token = ++_nextToken;
			_callbacks.Add((token, dp, callback));
			return token;
		}

		public void UnregisterPropertyChangedCallback(DependencyProperty dp, long token)
			=> _callbacks.RemoveAll(c => c.Token == token);

		private void OnChanged(DependencyProperty dp, object old, object value)
		{
			dp.Metadata?.PropertyChangedCallback?.Invoke(this, new DependencyPropertyChangedEventArgs(dp, old, value));
			foreach (var c in _callbacks.Where(c => c.Property == dp).ToList()) c.Callback(this, dp);
		}
	}

	public enum Visibility { Visible = 0, Collapsed = 1 }
	public enum HorizontalAlignment { Left = 0, Center = 1, Right = 2, Stretch = 3 }
	public enum VerticalAlignment { Top = 0, Center = 1, Bottom = 2, Stretch = 3 }
	public enum TextWrapping { NoWrap = 1, Wrap = 2, WrapWholeWords = 3 }
	public enum TextAlignment { Center = 0, Left = 1, Start = 1, Right = 2, End = 2, Justify = 3, DetectFromContent = 4 }
	public enum TextTrimming { None = 0, CharacterEllipsis = 1, WordEllipsis = 2, Clip = 3 }
	public enum FocusState { Unfocused = 0, Pointer = 1, Keyboard = 2, Programmatic = 3 }
	public enum ElementSoundMode { Default = 0, FocusOnly = 1, Off = 2 }

	public struct Thickness
	{
		public Thickness(double uniformLength) { Left = Top = Right = Bottom = uniformLength; }
		public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public double Left { get; set; }
		public double Top { get; set; }
		public double Right { get; set; }
		public double Bottom { get; set; }
	}

	public struct CornerRadius
	{
		public CornerRadius(double uniformRadius) { TopLeft = TopRight = BottomRight = BottomLeft = uniformRadius; }
		public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft)
		{
			TopLeft = topLeft; TopRight = topRight; BottomRight = bottomRight; BottomLeft = bottomLeft;
		}
		public double TopLeft { get; set; }
		public double TopRight { get; set; }
		public double BottomRight { get; set; }
		public double BottomLeft { get; set; }
	}

	public class RoutedEventArgs : EventArgs
	{
		public object OriginalSource { get; set; }
	}

	public sealed class SizeChangedEventArgs : RoutedEventArgs
	{
		public SizeChangedEventArgs(Size previousSize, Size newSize) { PreviousSize = previousSize; NewSize = newSize; }
		public Size PreviousSize { get; }
		public Size NewSize { get; }
	}

	public sealed class UnhandledExceptionEventArgs
	{
		public UnhandledExceptionEventArgs(Exception exception) { Exception = exception; Message = exception?.Message; }
		public bool Handled { get; set; }
		public Exception Exception { get; }
		public string Message { get; }
	}

	public sealed class RoutedEvent
	{
		internal RoutedEvent(string name) { Name = name; }
		internal string Name { get; }
	}

	public class DataTemplate : DependencyObject
	{
		public DependencyObject LoadContent() => null;
	}

	public class Style : DependencyObject
	{
		public Style() { }
		public Style(Type targetType) { TargetType = targetType; }
		public Type TargetType { get; set; }
		public Style BasedOn { get; set; }
		public SetterBaseCollection Setters { get; } = new();

		/// <summary>Sets the style's values (its base style's first) on an element.</summary>
		public void ApplyTo(DependencyObject element)
		{
			BasedOn?.ApplyTo(element);
			foreach (var setter in Setters.OfType<Setter>())
				if (setter.Property != null) element.SetValue(setter.Property, setter.Value);
		}
	}

	public class SetterBase : DependencyObject { }

	public sealed class SetterBaseCollection : System.Collections.ObjectModel.Collection<SetterBase> { }

	public sealed class Setter : SetterBase
	{
		public Setter() { }
		public Setter(DependencyProperty targetProperty, object value) { Property = targetProperty; Value = value; }
		public DependencyProperty Property { get; set; }
		public object Value { get; set; }
	}

	public enum LineStackingStrategy { MaxHeight = 0, BlockLineHeight = 1, BaselineToBaseline = 2 }

	public class ResourceDictionary : Dictionary<object, object>
	{
		public IList<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();
	}

	/// <summary>Root of an element tree shown in a window.</summary>
	public sealed class XamlRoot
	{
		internal XamlRoot() { }
		public UIElement Content { get; internal set; }
		public Size Size { get; internal set; } = new(1280, 800);
		public double RasterizationScale { get; internal set; } = 1.0;
		public bool IsHostVisible { get; internal set; } = true;
		public event TypedEventHandler<XamlRoot, XamlRootChangedEventArgs> Changed;
		internal void RaiseChanged() => Changed?.Invoke(this, new XamlRootChangedEventArgs());
	}

	public sealed class XamlRootChangedEventArgs { }

	public class UIElement : DependencyObject
	{
		public static DependencyProperty VisibilityProperty { get; } = DependencyProperty.Register(nameof(Visibility), typeof(Visibility), typeof(UIElement), new PropertyMetadata(Visibility.Visible));
		public static DependencyProperty OpacityProperty { get; } = DependencyProperty.Register(nameof(Opacity), typeof(double), typeof(UIElement), new PropertyMetadata(1.0));

		public static RoutedEvent PointerPressedEvent { get; } = new(nameof(PointerPressed));
		public static RoutedEvent PointerReleasedEvent { get; } = new(nameof(PointerReleased));
		public static RoutedEvent PointerWheelChangedEvent { get; } = new(nameof(PointerWheelChanged));
		public static RoutedEvent PointerMovedEvent { get; } = new(nameof(PointerMoved));
		public static RoutedEvent KeyDownEvent { get; } = new(nameof(KeyDown));
		public static RoutedEvent KeyUpEvent { get; } = new(nameof(KeyUp));
		public static RoutedEvent PreviewKeyDownEvent { get; } = new(nameof(PreviewKeyDown));
		public static RoutedEvent TappedEvent { get; } = new(nameof(Tapped));

		private readonly List<(RoutedEvent Event, Delegate Handler)> _handlers = new();
		private XamlRoot _ownXamlRoot;

		internal UIElement VisualParent { get; set; }
		internal virtual IEnumerable<UIElement> VisualChildren => Array.Empty<UIElement>();

		public Visibility Visibility { get => (Visibility)GetValue(VisibilityProperty); set => SetValue(VisibilityProperty, value); }
		public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
		public static DependencyProperty IsTabStopProperty { get; } = DependencyProperty.Register(nameof(IsTabStop), typeof(bool), typeof(UIElement), new PropertyMetadata(false));
		public static DependencyProperty UseSystemFocusVisualsProperty { get; } = DependencyProperty.Register(nameof(UseSystemFocusVisuals), typeof(bool), typeof(UIElement), new PropertyMetadata(true));
		public static DependencyProperty AllowFocusOnInteractionProperty { get; } = DependencyProperty.Register(nameof(AllowFocusOnInteraction), typeof(bool), typeof(UIElement), new PropertyMetadata(true));
		public static RoutedEvent PointerCanceledEvent { get; } = new(nameof(PointerCanceled));
		public static RoutedEvent PointerCaptureLostEvent { get; } = new(nameof(PointerCaptureLost));

		public bool IsTabStop { get => (bool)GetValue(IsTabStopProperty); set => SetValue(IsTabStopProperty, value); }
		public int TabIndex { get; set; }
		public bool UseSystemFocusVisuals { get => (bool)GetValue(UseSystemFocusVisualsProperty); set => SetValue(UseSystemFocusVisualsProperty, value); }
		public bool AllowFocusOnInteraction { get => (bool)GetValue(AllowFocusOnInteractionProperty); set => SetValue(AllowFocusOnInteractionProperty, value); }
		public FocusState FocusState { get; internal set; }
		public bool Focus(FocusState value) => Microsoft.UI.Xaml.Input.FocusManager.Focus(this, value);
		public bool IsHitTestVisible { get; set; } = true;
		public bool IsDoubleTapEnabled { get; set; } = true;
		public bool IsTapEnabled { get; set; } = true;
		public System.Numerics.Vector3 Translation { get; set; }
		public System.Numerics.Vector3 Scale { get; set; } = System.Numerics.Vector3.One;
		public float Rotation { get; set; }
		public System.Numerics.Vector3 CenterPoint { get; set; }
		public Size DesiredSize { get; private set; }
		public Size RenderSize { get; internal set; }
		public System.Numerics.Vector2 ActualSize => new((float)RenderSize.Width, (float)RenderSize.Height);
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
		public event PointerEventHandler PointerPressed;
		public event PointerEventHandler PointerReleased;
		public event PointerEventHandler PointerEntered;
		public event PointerEventHandler PointerExited;
		public event PointerEventHandler PointerMoved;
		public event PointerEventHandler PointerCanceled;
		public event PointerEventHandler PointerCaptureLost;
		public event PointerEventHandler PointerWheelChanged;
		public event TappedEventHandler Tapped;
		public event RoutedEventHandler GotFocus;
		public event RoutedEventHandler LostFocus;

		public void AddHandler(RoutedEvent routedEvent, object handler, bool handledEventsToo) => _handlers.Add((routedEvent, (Delegate)handler));
		public void RemoveHandler(RoutedEvent routedEvent, object handler) => _handlers.RemoveAll(h => h.Event == routedEvent && Equals(h.Handler, handler));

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

		public void RaisePointerPressed(PointerRoutedEventArgs e) { PointerPressed?.Invoke(this, e); Invoke(PointerPressedEvent, e); }
		public void RaisePointerReleased(PointerRoutedEventArgs e) { PointerReleased?.Invoke(this, e); Invoke(PointerReleasedEvent, e); }
		public void RaisePointerCanceled(PointerRoutedEventArgs e) { PointerCanceled?.Invoke(this, e); Invoke(PointerCanceledEvent, e); }
		public void RaisePointerEntered(PointerRoutedEventArgs e) => PointerEntered?.Invoke(this, e);
		public void RaisePointerExited(PointerRoutedEventArgs e) => PointerExited?.Invoke(this, e);
		public void RaisePointerMoved(PointerRoutedEventArgs e) { PointerMoved?.Invoke(this, e); Invoke(PointerMovedEvent, e); }
		public void RaisePointerWheelChanged(PointerRoutedEventArgs e) { PointerWheelChanged?.Invoke(this, e); Invoke(PointerWheelChangedEvent, e); }
		public void RaiseTapped(TappedRoutedEventArgs e) { Tapped?.Invoke(this, e); Invoke(TappedEvent, e); }
		internal void RaiseGotFocus() => GotFocus?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
		internal void RaiseLostFocus() => LostFocus?.Invoke(this, new RoutedEventArgs { OriginalSource = this });

		private void Invoke(RoutedEvent routedEvent, RoutedEventArgs e)
		{
			foreach (var h in _handlers.Where(h => h.Event == routedEvent).ToList()) h.Handler.DynamicInvoke(this, e);
		}

		public bool CapturePointer(Microsoft.UI.Xaml.Input.Pointer value) => true;
		public void ReleasePointerCapture(Microsoft.UI.Xaml.Input.Pointer value) { }
		public void ReleasePointerCaptures() { }

		public void Measure(Size availableSize)
			=> DesiredSize = new Size(Math.Min(availableSize.Width, MeasureOverrideSize().Width), Math.Min(availableSize.Height, MeasureOverrideSize().Height));
		internal virtual Size MeasureOverrideSize() => RenderSize;
		public void Arrange(Rect finalRect) => RenderSize = new Size(finalRect.Width, finalRect.Height);
		public void InvalidateMeasure() { }
		public void InvalidateArrange() { }
		public void UpdateLayout() { }

		public GeneralTransform TransformToVisual(UIElement visual) => new MatrixTransform();
		public void StartBringIntoView() { }
		public void StartBringIntoView(BringIntoViewOptions options) { }
	}

	public class BringIntoViewOptions
	{
		public bool AnimationDesired { get; set; } = true;
		public double HorizontalAlignmentRatio { get; set; } = double.NaN;
		public double VerticalAlignmentRatio { get; set; } = double.NaN;
		public double HorizontalOffset { get; set; }
		public double VerticalOffset { get; set; }
		public Rect? TargetRect { get; set; }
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
		public static DependencyProperty FocusVisualPrimaryBrushProperty { get; } = DependencyProperty.Register(nameof(FocusVisualPrimaryBrush), typeof(Brush), typeof(FrameworkElement), new PropertyMetadata(null));
		public static DependencyProperty FocusVisualSecondaryBrushProperty { get; } = DependencyProperty.Register(nameof(FocusVisualSecondaryBrush), typeof(Brush), typeof(FrameworkElement), new PropertyMetadata(null));
		public static DependencyProperty FocusVisualMarginProperty { get; } = DependencyProperty.Register(nameof(FocusVisualMargin), typeof(Thickness), typeof(FrameworkElement), new PropertyMetadata(default(Thickness)));

		private bool _isLoaded;

		public double Width { get => (double)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
		public double Height { get => (double)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
		public double MinWidth { get; set; }
		public double MinHeight { get; set; }
		public double MaxWidth { get; set; } = double.PositiveInfinity;
		public double MaxHeight { get; set; } = double.PositiveInfinity;
		public double ActualWidth => RenderSize.Width;
		public double ActualHeight => RenderSize.Height;
		public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
		public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;
		public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;
		public string Name { get; set; } = string.Empty;
		public object Tag { get => GetValue(TagProperty); set => SetValue(TagProperty, value); }
		public object DataContext { get => GetValue(DataContextProperty); set => SetValue(DataContextProperty, value); }
		public ResourceDictionary Resources { get; set; } = new();
		public Style Style { get; set; }
		public bool UseLayoutRounding { get; set; } = true;
		public Thickness FocusVisualPrimaryThickness { get => (Thickness)GetValue(FocusVisualPrimaryThicknessProperty); set => SetValue(FocusVisualPrimaryThicknessProperty, value); }
		public Thickness FocusVisualSecondaryThickness { get => (Thickness)GetValue(FocusVisualSecondaryThicknessProperty); set => SetValue(FocusVisualSecondaryThicknessProperty, value); }
		public Brush FocusVisualPrimaryBrush { get => (Brush)GetValue(FocusVisualPrimaryBrushProperty); set => SetValue(FocusVisualPrimaryBrushProperty, value); }
		public Brush FocusVisualSecondaryBrush { get => (Brush)GetValue(FocusVisualSecondaryBrushProperty); set => SetValue(FocusVisualSecondaryBrushProperty, value); }
		public Thickness FocusVisualMargin { get => (Thickness)GetValue(FocusVisualMarginProperty); set => SetValue(FocusVisualMarginProperty, value); }
		public bool IsLoaded => _isLoaded;

		/// <summary>The logical parent: the element this one was placed in.</summary>
		public DependencyObject Parent => VisualParent;

		public event RoutedEventHandler Loaded;
		public event RoutedEventHandler Unloaded;
		public event SizeChangedEventHandler SizeChanged;
		public event EventHandler<object> LayoutUpdated;

		public object FindName(string name)
		{
			if (Name == name) return this;
			foreach (var child in VisualChildren)
				if (child is FrameworkElement fe && fe.FindName(name) is { } found) return found;
			return null;
		}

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

		/// <summary>Sets the laid-out size and raises SizeChanged when it changed.</summary>
		public void SetActualSize(double width, double height)
		{
			var old = RenderSize;
			RenderSize = new Size(width, height);
			if (old.Width != width || old.Height != height)
				SizeChanged?.Invoke(this, new SizeChangedEventArgs(old, RenderSize));
			LayoutUpdated?.Invoke(this, null);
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
			DispatcherQueue = DispatcherQueue.GetForCurrentThread();
			AppWindow = Microsoft.UI.Windowing.AppWindow.GetFromWindowId(Microsoft.UI.Win32Interop.GetWindowIdFromWindow(WinRT.Interop.WindowNative.GetWindowHandle(this)));
			Current ??= this;
		}

		public static Window Current { get; private set; }

		public DispatcherQueue DispatcherQueue { get; }
		public Microsoft.UI.Windowing.AppWindow AppWindow { get; }
		public string Title { get; set; } = string.Empty;
		public bool ExtendsContentIntoTitleBar { get; set; }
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
					_xamlRoot.Content = value;
					value.XamlRoot = _xamlRoot;
					if (Visible && value is FrameworkElement fe) fe.RaiseLoaded();
				}
			}
		}

		public event TypedEventHandler<object, WindowActivatedEventArgs> Activated;
		public event TypedEventHandler<object, WindowEventArgs> Closed;
		public event TypedEventHandler<object, WindowSizeChangedEventArgs> SizeChanged;
		public event TypedEventHandler<object, WindowVisibilityChangedEventArgs> VisibilityChanged;

		public void Activate()
		{
			var wasVisible = Visible;
			Visible = true;
			AppWindow.IsVisible = true;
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
			AppWindow.IsVisible = false;
			(_content as FrameworkElement)?.RaiseUnloaded();
			AppWindow.Destroy();
			if (Current == this) Current = null;
		}

		public void SetTitleBar(UIElement titleBar) { }

		internal void RaiseSizeChanged(Size size) => SizeChanged?.Invoke(this, new WindowSizeChangedEventArgs(size));
	}

	public enum WindowActivationState { CodeActivated = 0, Deactivated = 1, PointerActivated = 2 }

	public sealed class WindowActivatedEventArgs
	{
		public WindowActivatedEventArgs(WindowActivationState state) { WindowActivationState = state; }
		public bool Handled { get; set; }
		public WindowActivationState WindowActivationState { get; }
	}

	public sealed class WindowEventArgs { public bool Handled { get; set; } }

	public sealed class WindowSizeChangedEventArgs
	{
		public WindowSizeChangedEventArgs(Size size) { Size = size; }
		public bool Handled { get; set; }
		public Size Size { get; }
	}

	public sealed class WindowVisibilityChangedEventArgs
	{
		public WindowVisibilityChangedEventArgs(bool visible) { Visible = visible; }
		public bool Handled { get; set; }
		public bool Visible { get; }
	}

	public class LaunchActivatedEventArgs
	{
		public string Arguments { get; init; } = string.Empty;
	}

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

		/// <summary>Starts the application as the platform would: OnLaunched with the command-line arguments.</summary>
		public void Launch(string arguments) => OnLaunched(new LaunchActivatedEventArgs { Arguments = arguments ?? string.Empty });

		/// <summary>
		/// Stands in for the method the WinUI XAML compiler generates from App.xaml. The WinUI App.xaml
		/// holds no state of its own here (its resources are the MAUI app's), so there is nothing to load.
		/// </summary>
		protected void InitializeComponent() { }

		public event EventHandler Exiting;

		public void Exit()
		{
			if (IsExiting) return;
			IsExiting = true;
			Exiting?.Invoke(this, EventArgs.Empty);
		}
	}
}
