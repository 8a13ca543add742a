// Stands in for Microsoft.UI.Xaml.Controls and .Controls.Primitives (WinUI 3): the controls the
// app's handlers create and the focus code inspects. Each keeps its properties and its children
// (so the element tree can be walked) and raises its events when told to; nothing is drawn.
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;

namespace Microsoft.UI.Xaml.Controls
{
	public enum ScrollMode { Disabled = 0, Enabled = 1, Auto = 2 }
	public enum ScrollBarVisibility { Disabled = 0, Auto = 1, Hidden = 2, Visible = 3 }
	public enum StretchDirection { UpOnly = 0, DownOnly = 1, Both = 2 }
	public enum ScrollingAnimationMode { Disabled = 0, Enabled = 1, Auto = 2 }
	public enum ScrollingSnapPointsMode { Ignore = 0, Default = 1 }
	public enum ScrollingScrollMode { Enabled = 0, Disabled = 1, Auto = 2 }
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
	public interface IKeyIndexMapping
	{
		string KeyFromIndex(int index);
		int IndexFromKey(string key);
	}

	public class SelectionChangedEventArgs : RoutedEventArgs
	{
		public SelectionChangedEventArgs(IList<object> removedItems, IList<object> addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
		public IList<object> AddedItems { get; }
		public IList<object> RemovedItems { get; }
	}

	public class Control : FrameworkElement
	{
		public Control() { IsTabStop = true; }

		public static DependencyProperty IsEnabledProperty { get; } = DependencyProperty.Register(nameof(IsEnabled), typeof(bool), typeof(Control), new PropertyMetadata(true));
		public static DependencyProperty BackgroundProperty { get; } = DependencyProperty.Register(nameof(Background), typeof(Brush), typeof(Control), new PropertyMetadata(null));
		public static DependencyProperty ForegroundProperty { get; } = DependencyProperty.Register(nameof(Foreground), typeof(Brush), typeof(Control), new PropertyMetadata(null));
		public static DependencyProperty PaddingProperty { get; } = DependencyProperty.Register(nameof(Padding), typeof(Thickness), typeof(Control), new PropertyMetadata(default(Thickness)));
		public static DependencyProperty BorderThicknessProperty { get; } = DependencyProperty.Register(nameof(BorderThickness), typeof(Thickness), typeof(Control), new PropertyMetadata(default(Thickness)));
		public static DependencyProperty BorderBrushProperty { get; } = DependencyProperty.Register(nameof(BorderBrush), typeof(Brush), typeof(Control), new PropertyMetadata(null));
		public static DependencyProperty CornerRadiusProperty { get; } = DependencyProperty.Register(nameof(CornerRadius), typeof(CornerRadius), typeof(Control), new PropertyMetadata(default(CornerRadius)));

		public bool IsEnabled
		{
			get => (bool)GetValue(IsEnabledProperty);
			set { var old = IsEnabled; SetValue(IsEnabledProperty, value); if (old != value) IsEnabledChanged?.Invoke(this, new DependencyPropertyChangedEventArgs(IsEnabledProperty, old, value)); }
		}
		public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
		public Brush Foreground { get => (Brush)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }
		public Brush BorderBrush { get => (Brush)GetValue(BorderBrushProperty); set => SetValue(BorderBrushProperty, value); }
		public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
		public Thickness BorderThickness { get => (Thickness)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
		public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
		public double FontSize { get; set; } = 14;
		public FontFamily FontFamily { get; set; }
		public global::Windows.UI.Text.FontWeight FontWeight { get; set; } = new(400);
		public global::Windows.UI.Text.FontStyle FontStyle { get; set; }
		public HorizontalAlignment HorizontalContentAlignment { get; set; } = HorizontalAlignment.Center;
		public VerticalAlignment VerticalContentAlignment { get; set; } = VerticalAlignment.Center;
		public ControlTemplate Template { get; set; }
		public ElementSoundMode ElementSoundMode { get; set; }
		public bool IsFocusEngaged { get; set; }
		public bool IsFocusEngagementEnabled { get; set; }

		public event DependencyPropertyChangedEventHandler IsEnabledChanged;

		public bool ApplyTemplate() => false;
		protected DependencyObject GetTemplateChild(string childName) => FindName(childName) as DependencyObject;
	}

	public delegate void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);

	public class ControlTemplate : DependencyObject
	{
		public Type TargetType { get; set; }
	}

	public class ContentControl : Control
	{
		private object _content;
		public object Content
		{
			get => _content;
			set { if (ReferenceEquals(_content, value)) return; ReleaseChild(_content); _content = value; AdoptChild(value); }
		}
		public DataTemplate ContentTemplate { get; set; }
		internal override IEnumerable<UIElement> VisualChildren => _content is UIElement e ? new[] { e } : Array.Empty<UIElement>();
	}

	public class Button : ButtonBase { }

	public class ToggleSwitch : Control
	{
		private bool _isOn;
		public bool IsOn { get => _isOn; set { if (_isOn == value) return; _isOn = value; Toggled?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); } }
		public object Header { get; set; }
		public object OnContent { get; set; }
		public object OffContent { get; set; }
		public event RoutedEventHandler Toggled;
	}

	public class CheckBox : ToggleButton { }

	public class RadioButton : ToggleButton
	{
		public string GroupName { get; set; }
	}

	public class TextBox : Control
	{
		private string _text = string.Empty;
		public string Text { get => _text; set { if (_text == value) return; _text = value ?? string.Empty; TextChanged?.Invoke(this, new TextChangedEventArgs()); } }
		public string PlaceholderText { get; set; }
		public object Header { get; set; }
		public DataTemplate HeaderTemplate { get; set; }
		public bool IsReadOnly { get; set; }
		public bool AcceptsReturn { get; set; }
		public TextWrapping TextWrapping { get; set; }
		public int MaxLength { get; set; }
		public int SelectionStart { get; set; }
		public int SelectionLength { get; set; }
		public event TextChangedEventHandler TextChanged;
		public void Select(int start, int length) { SelectionStart = start; SelectionLength = length; }
		public void SelectAll() { SelectionStart = 0; SelectionLength = _text.Length; }
	}

	public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);
	public sealed class TextChangedEventArgs : RoutedEventArgs { }

	public class PasswordBox : Control
	{
		public string Password { get; set; } = string.Empty;
		public string PlaceholderText { get; set; }
	}

	public class RichEditBox : Control
	{
		public string PlaceholderText { get; set; }
		public bool IsReadOnly { get; set; }
	}

	public class TextBlock : FrameworkElement
	{
		public bool IsTextSelectionEnabled { get; set; }
	}

	public enum Orientation { Vertical, Horizontal }

	public class RichTextBlock : FrameworkElement
	{
		public BlockCollection Blocks { get; } = new();
		public bool IsTextSelectionEnabled { get; set; } = true;
		public TextWrapping TextWrapping { get; set; } = TextWrapping.Wrap;
		public TextTrimming TextTrimming { get; set; }
		public TextAlignment TextAlignment { get; set; }
		public double FontSize { get; set; } = 14;
		public FontFamily FontFamily { get; set; }
		public global::Windows.UI.Text.FontWeight FontWeight { get; set; } = new(400);
		public global::Windows.UI.Text.FontStyle FontStyle { get; set; }
		public Brush Foreground { get; set; }
		public Thickness Padding { get; set; }
		public double LineHeight { get; set; }
		public int MaxLines { get; set; }
		public global::Windows.UI.Text.TextDecorations TextDecorations { get; set; }
		public int CharacterSpacing { get; set; }
		public string SelectedText { get; private set; } = string.Empty;
		public bool IsTextTrimmed { get; }

		/// <summary>The plain text of all paragraphs, one per line.</summary>
		public string GetText() => string.Join(Environment.NewLine, Blocks.OfType<Paragraph>().Select(p => p.GetText()));
	}

	public class Panel : FrameworkElement
	{
		public Panel() { Children = new UIElementCollection(this); }
		public UIElementCollection Children { get; }
		public Brush Background { get; set; }
		internal override IEnumerable<UIElement> VisualChildren => Children;
	}

	public sealed class UIElementCollection : System.Collections.ObjectModel.Collection<UIElement>
	{
		private readonly FrameworkElement _owner;
		internal UIElementCollection(FrameworkElement owner) { _owner = owner; }
		protected override void InsertItem(int index, UIElement item) { base.InsertItem(index, item); _owner.AdoptChild(item); }
		protected override void SetItem(int index, UIElement item) { _owner.ReleaseChild(this[index]); base.SetItem(index, item); _owner.AdoptChild(item); }
		protected override void RemoveItem(int index) { var item = this[index]; base.RemoveItem(index); _owner.ReleaseChild(item); }
		protected override void ClearItems() { var items = this.ToList(); base.ClearItems(); foreach (var i in items) _owner.ReleaseChild(i); }
	}

	public class Grid : Panel { }

	public class Border : FrameworkElement
	{
		private UIElement _child;
		public UIElement Child
		{
			get => _child;
			set { if (ReferenceEquals(_child, value)) return; ReleaseChild(_child); _child = value; AdoptChild(value); }
		}
		public Brush Background { get; set; }
		public Brush BorderBrush { get; set; }
		public Thickness BorderThickness { get; set; }
		public Thickness Padding { get; set; }
		public CornerRadius CornerRadius { get; set; }
		internal override IEnumerable<UIElement> VisualChildren => _child is null ? Array.Empty<UIElement>() : new[] { _child };
	}

	public sealed class Viewbox : FrameworkElement
	{
		private UIElement _child;
		public UIElement Child
		{
			get => _child;
			set { if (ReferenceEquals(_child, value)) return; ReleaseChild(_child); _child = value; AdoptChild(value); }
		}
		public Stretch Stretch { get; set; } = Stretch.Uniform;
		public StretchDirection StretchDirection { get; set; } = StretchDirection.Both;
		internal override IEnumerable<UIElement> VisualChildren => _child is null ? Array.Empty<UIElement>() : new[] { _child };
	}

	public class ContentPresenter : FrameworkElement
	{
		private object _content;
		public object Content
		{
			get => _content;
			set { if (ReferenceEquals(_content, value)) return; ReleaseChild(_content); _content = value; AdoptChild(value); }
		}
		public DataTemplate ContentTemplate { get; set; }
		public Brush Background { get; set; }
		public Thickness Padding { get; set; }
		public CornerRadius CornerRadius { get; set; }
		internal override IEnumerable<UIElement> VisualChildren => _content is UIElement e ? new[] { e } : Array.Empty<UIElement>();
	}

	public class ScrollViewer : ContentControl
	{
		public ScrollMode HorizontalScrollMode { get; set; } = ScrollMode.Enabled;
		public ScrollMode VerticalScrollMode { get; set; } = ScrollMode.Enabled;
		public ScrollBarVisibility HorizontalScrollBarVisibility { get; set; } = ScrollBarVisibility.Disabled;
		public ScrollBarVisibility VerticalScrollBarVisibility { get; set; } = ScrollBarVisibility.Visible;
		public double HorizontalOffset { get; private set; }
		public double VerticalOffset { get; private set; }
		public double ViewportWidth => ActualWidth;
		public double ViewportHeight => ActualHeight;
		public double ExtentWidth { get; set; }
		public double ExtentHeight { get; set; }
		public double ScrollableWidth => Math.Max(0, ExtentWidth - ViewportWidth);
		public double ScrollableHeight => Math.Max(0, ExtentHeight - ViewportHeight);
		public float ZoomFactor { get; private set; } = 1f;
		public event EventHandler<ScrollViewerViewChangedEventArgs> ViewChanged;

		/// <summary>Moves the offsets (clamped to the scrollable range) and raises ViewChanged.</summary>
		public bool ChangeView(double? horizontalOffset, double? verticalOffset, float? zoomFactor, bool disableAnimation)
		{
			if (horizontalOffset is { } h) HorizontalOffset = Math.Clamp(h, 0, ScrollableWidth);
			if (verticalOffset is { } v) VerticalOffset = Math.Clamp(v, 0, ScrollableHeight);
			if (zoomFactor is { } z) ZoomFactor = z;
			ViewChanged?.Invoke(this, new ScrollViewerViewChangedEventArgs());
			return true;
		}

		public bool ChangeView(double? horizontalOffset, double? verticalOffset, float? zoomFactor)
			=> ChangeView(horizontalOffset, verticalOffset, zoomFactor, false);
	}

	public sealed class ScrollViewerViewChangedEventArgs
	{
		public bool IsIntermediate { get; init; }
	}

	public sealed class ScrollingScrollOptions
	{
		public ScrollingScrollOptions(ScrollingAnimationMode animationMode) { AnimationMode = animationMode; }
		public ScrollingScrollOptions(ScrollingAnimationMode animationMode, ScrollingSnapPointsMode snapPointsMode) { AnimationMode = animationMode; SnapPointsMode = snapPointsMode; }
		public ScrollingAnimationMode AnimationMode { get; set; }
		public ScrollingSnapPointsMode SnapPointsMode { get; set; }
	}

	/// <summary>WinUI's newer scroll control: offsets kept as state, ScrollTo/ScrollBy move them.</summary>
	public class ScrollView : Control
	{
		private UIElement _content;
		public UIElement Content
		{
			get => _content;
			set { if (ReferenceEquals(_content, value)) return; ReleaseChild(_content); _content = value; AdoptChild(value); }
		}
		public double HorizontalOffset { get; private set; }
		public double VerticalOffset { get; private set; }
		public double ViewportWidth => ActualWidth;
		public double ViewportHeight => ActualHeight;
		public double ExtentWidth { get; set; }
		public double ExtentHeight { get; set; }
		public double ScrollableWidth => Math.Max(0, ExtentWidth - ViewportWidth);
		public double ScrollableHeight => Math.Max(0, ExtentHeight - ViewportHeight);
		public ScrollingScrollMode HorizontalScrollMode { get; set; }
		public ScrollingScrollMode VerticalScrollMode { get; set; }
		public event TypedEventHandler<ScrollView, object> ViewChanged;
		internal override IEnumerable<UIElement> VisualChildren => _content is null ? Array.Empty<UIElement>() : new[] { _content };

		public int ScrollTo(double horizontalOffset, double verticalOffset) => ScrollTo(horizontalOffset, verticalOffset, null);

		public int ScrollTo(double horizontalOffset, double verticalOffset, ScrollingScrollOptions options)
		{
			HorizontalOffset = Math.Clamp(horizontalOffset, 0, ScrollableWidth);
			VerticalOffset = Math.Clamp(verticalOffset, 0, ScrollableHeight);
			ViewChanged?.Invoke(this, null);
			return 0;
		}

		public int ScrollBy(double horizontalOffsetDelta, double verticalOffsetDelta) => ScrollTo(HorizontalOffset + horizontalOffsetDelta, VerticalOffset + verticalOffsetDelta, null);
		public int ScrollBy(double horizontalOffsetDelta, double verticalOffsetDelta, ScrollingScrollOptions options) => ScrollTo(HorizontalOffset + horizontalOffsetDelta, VerticalOffset + verticalOffsetDelta, options);
	}

	public class ItemsPresenter : FrameworkElement { }

	public sealed class ScrollContentPresenter : ContentPresenter { }

	public class ItemCollection : System.Collections.ObjectModel.ObservableCollection<object> { }

	public class ItemsControl : Control
	{
		public ItemCollection Items { get; } = new();
		public object ItemsSource { get; set; }
		public DataTemplate ItemTemplate { get; set; }
		public Style ItemContainerStyle { get; set; }

		private readonly Dictionary<object, DependencyObject> _containers = new();

		/// <summary>Registers the container the platform made for an item.</summary>
		public void SetContainerForItem(object item, DependencyObject container) => _containers[item] = container;
		public DependencyObject ContainerFromItem(object item) => item != null && _containers.TryGetValue(item, out var c) ? c : null;
		public object ItemFromContainer(DependencyObject container) => _containers.FirstOrDefault(p => p.Value == container).Key;
		public DependencyObject ContainerFromIndex(int index) => index >= 0 && index < Items.Count ? ContainerFromItem(Items[index]) : null;
		public int IndexFromContainer(DependencyObject container) => Items.IndexOf(ItemFromContainer(container));
		internal override IEnumerable<UIElement> VisualChildren => _containers.Values.OfType<UIElement>();

		/// <summary>The items control that owns an item container.</summary>
		public static ItemsControl ItemsControlFromItemContainer(DependencyObject container)
		{
			for (var p = (container as UIElement)?.VisualParent; p != null; p = p.VisualParent)
				if (p is ItemsControl ic) return ic;
			return null;
		}
	}

	public class ListViewBase : Selector { }

	public class GridView : ListViewBase { }
	public class ListViewItem : SelectorItem { }
	public class GridViewItem : SelectorItem { }
	public class ListBoxItem : SelectorItem { }
	public class ComboBoxItem : SelectorItem { }
	public class NavigationViewItem : ContentControl { }
	public class HyperlinkButton : ButtonBase { }

	public class ComboBox : Selector
	{
		public string PlaceholderText { get; set; }
		public object Header { get; set; }
		public DataTemplate HeaderTemplate { get; set; }
		private bool _isDropDownOpen;
		public bool IsDropDownOpen
		{
			get => _isDropDownOpen;
			set
			{
				if (_isDropDownOpen == value) return;
				_isDropDownOpen = value;
				(value ? DropDownOpened : DropDownClosed)?.Invoke(this, null);
			}
		}
		public event EventHandler<object> DropDownOpened;
		public event EventHandler<object> DropDownClosed;
	}

	public class ToolTip : ContentControl
	{
		public bool IsOpen { get; set; }
	}

	public static class ToolTipService
	{
		private static readonly DependencyProperty _toolTipProperty = DependencyProperty.RegisterAttached("ToolTip", typeof(object), typeof(ToolTipService), new PropertyMetadata(null));
		public static DependencyProperty ToolTipProperty => _toolTipProperty;
		public static object GetToolTip(DependencyObject element) => element.GetValue(_toolTipProperty);
		public static void SetToolTip(DependencyObject element, object value) => element.SetValue(_toolTipProperty, value);
	}

	/// <summary>The WinUI WebView2 control: keeps its source and raises CoreWebView2Initialized once its core exists.</summary>
	public class WebView2 : FrameworkElement
	{
		public Microsoft.Web.WebView2.Core.CoreWebView2 CoreWebView2 { get; private set; }
		public Uri Source { get; set; }
		public global::Windows.UI.Color DefaultBackgroundColor { get; set; } = Microsoft.UI.Colors.White;
		public bool CanGoBack => CoreWebView2?.CanGoBack ?? false;
		public bool CanGoForward => CoreWebView2?.CanGoForward ?? false;

		public event TypedEventHandler<WebView2, Microsoft.Web.WebView2.Core.CoreWebView2InitializedEventArgs> CoreWebView2Initialized;
		public event TypedEventHandler<WebView2, Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;
		public event TypedEventHandler<WebView2, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs> NavigationStarting;
		public event TypedEventHandler<WebView2, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

		public IAsyncAction EnsureCoreWebView2Async() => EnsureCoreWebView2Async(null);

		public IAsyncAction EnsureCoreWebView2Async(Microsoft.Web.WebView2.Core.CoreWebView2Environment environment)
		{
			if (CoreWebView2 is null)
			{
				CoreWebView2 = new Microsoft.Web.WebView2.Core.CoreWebView2(environment ?? new Microsoft.Web.WebView2.Core.CoreWebView2Environment(null, null, null));
				CoreWebView2.NavigationStarting += (s, e) => NavigationStarting?.Invoke(this, e);
				CoreWebView2.NavigationCompleted += (s, e) => NavigationCompleted?.Invoke(this, e);
				CoreWebView2Initialized?.Invoke(this, new Microsoft.Web.WebView2.Core.CoreWebView2InitializedEventArgs(null));
			}
			return new TaskAsyncAction(Task.CompletedTask);
		}

		public IAsyncOperation<string> ExecuteScriptAsync(string javascriptCode)
			=> CoreWebView2?.ExecuteScriptAsync(javascriptCode) ?? new TaskAsyncOperation<string>(Task.FromResult("null"));

		public void NavigateToString(string htmlContent) => CoreWebView2?.NavigateToString(htmlContent);
		public void Reload() => CoreWebView2?.Reload();
		public void GoBack() => CoreWebView2?.GoBack();
		public void GoForward() => CoreWebView2?.GoForward();
		public void Close() { }
	}
}

namespace Microsoft.UI.Xaml.Controls.Primitives
{
	using Microsoft.UI.Xaml.Controls;

	public class ButtonBase : ContentControl
	{
		public System.Windows.Input.ICommand Command { get; set; }
		public object CommandParameter { get; set; }
		public bool IsPressed { get; private set; }
		public event RoutedEventHandler Click;

		/// <summary>Raises Click and runs the command, as a press of the button would.</summary>
		public void RaiseClick()
		{
			Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
			if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
		}
	}

	public class ToggleButton : ButtonBase
	{
		private bool? _isChecked = false;
		public bool? IsChecked
		{
			get => _isChecked;
			set
			{
				if (_isChecked == value) return;
				_isChecked = value;
				(value == true ? Checked : value == false ? Unchecked : Indeterminate)?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
			}
		}
		public bool IsThreeState { get; set; }
		public event RoutedEventHandler Checked;
		public event RoutedEventHandler Unchecked;
		public event RoutedEventHandler Indeterminate;
	}

	public class SelectorItem : ContentControl
	{
		public bool IsSelected { get; set; }
	}

	public class Selector : ItemsControl
	{
		private object _selectedItem;
		public object SelectedItem
		{
			get => _selectedItem;
			set
			{
				if (Equals(_selectedItem, value)) return;
				var old = _selectedItem;
				_selectedItem = value;
				SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(old is null ? new List<object>() : new List<object> { old }, value is null ? new List<object>() : new List<object> { value }));
			}
		}
		public int SelectedIndex { get => _selectedItem is null ? -1 : Items.IndexOf(_selectedItem); set => SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null; }
		public event SelectionChangedEventHandler SelectionChanged;
	}

	public sealed class ScrollBar : Control
	{
		public Orientation Orientation { get; set; }
	}

	public sealed class ScrollPresenter : FrameworkElement
	{
		public UIElement Content { get; set; }
	}

	public sealed class Popup : FrameworkElement
	{
		private UIElement _child;
		public UIElement Child
		{
			get => _child;
			set { if (ReferenceEquals(_child, value)) return; ReleaseChild(_child); _child = value; AdoptChild(value); }
		}
		public bool IsOpen { get; set; }
		public bool IsLightDismissEnabled { get; set; }
		public double HorizontalOffset { get; set; }
		public double VerticalOffset { get; set; }
		internal override IEnumerable<UIElement> VisualChildren => _child is null ? Array.Empty<UIElement>() : new[] { _child };
	}
}
