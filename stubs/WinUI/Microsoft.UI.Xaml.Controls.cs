// Stands in for Microsoft.UI.Xaml.Controls and .Controls.Primitives (WinUI 3): the controls the
// app's handlers create and the focus code inspects. Each keeps its properties and its children
// (so the element tree can be walked) and raises its events when told to; nothing is drawn.
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;

namespace Microsoft.UI.Xaml.Controls
{
	/// <summary>
	/// Content, Viewbox.Child and panel Children pass each added or removed element to the owner's
	/// AdoptChild or ReleaseChild, and VisualChildren reports them for tree walks. Scroll controls
	/// clamp their offsets to the extent minus the actual size. Toggles, selectors and combo boxes
	/// raise their change events only when the value really changes.
	/// </summary>
	public enum ScrollMode { Disabled = 0, Enabled = 1 }
	public enum StretchDirection { DownOnly = 1, Both = 2 }
	public enum ScrollingAnimationMode { Auto = 2 }
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
	public interface IKeyIndexMapping
	{
		string KeyFromIndex(int index);
		int IndexFromKey(string key);
	}

	public class SelectionChangedEventArgs : RoutedEventArgs { }

	public class Control : FrameworkElement
	{
		public Control() { IsTabStop = true; }

		public static DependencyProperty IsEnabledProperty { get; } = DependencyProperty.Register(nameof(IsEnabled), typeof(bool), typeof(Control), new PropertyMetadata(true));
		public static DependencyProperty BackgroundProperty { get; } = DependencyProperty.Register(nameof(Background), typeof(Brush), typeof(Control), new PropertyMetadata(null));
		public static DependencyProperty ForegroundProperty { get; } = DependencyProperty.Register(nameof(Foreground), typeof(Brush), typeof(Control), new PropertyMetadata(null));
		public static DependencyProperty PaddingProperty { get; } = DependencyProperty.Register(nameof(Padding), typeof(Thickness), typeof(Control), new PropertyMetadata(default(Thickness)));
		public static DependencyProperty BorderThicknessProperty { get; } = DependencyProperty.Register(nameof(BorderThickness), typeof(Thickness), typeof(Control), new PropertyMetadata(default(Thickness)));
		public static DependencyProperty BorderBrushProperty { get; } = DependencyProperty.Register(nameof(BorderBrush), typeof(Brush), typeof(Control), new PropertyMetadata(null));

		public bool IsEnabled
		{
			get => (bool)GetValue(IsEnabledProperty);
			set { var old = IsEnabled; SetValue(IsEnabledProperty, value); if (old != value) IsEnabledChanged?.Invoke(this, new DependencyPropertyChangedEventArgs()); }
		}
		public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
		public Brush Foreground { get => (Brush)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }
		public Brush BorderBrush { get => (Brush)GetValue(BorderBrushProperty); set => SetValue(BorderBrushProperty, value); }
		public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
		public Thickness BorderThickness { get => (Thickness)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
		public HorizontalAlignment HorizontalContentAlignment { get; set; } = HorizontalAlignment.Center;
		public VerticalAlignment VerticalContentAlignment { get; set; } = VerticalAlignment.Center;

		public event DependencyPropertyChangedEventHandler IsEnabledChanged;
	}

	public delegate void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);

	public class ContentControl : Control
	{
		private object _content;
		public object Content
		{
			get => _content;
			set { if (ReferenceEquals(_content, value)) return; ReleaseChild(_content); _content = value; AdoptChild(value); }
		}
		internal override IEnumerable<UIElement> VisualChildren => _content is UIElement e ? new[] { e } : Array.Empty<UIElement>();
	}

	public class Button : ButtonBase { }

	public class ToggleSwitch : Control
	{
		private bool _isOn;
		public bool IsOn { get => _isOn; set { if (_isOn == value) return; _isOn = value; Toggled?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); } }
		public event RoutedEventHandler Toggled;
	}

	public class CheckBox : ToggleButton { }

	public class RadioButton : ToggleButton { }

	/// <summary>
	/// TextBox, PasswordBox and RichEditBox keep no text here, unlike WinUI; only what Control
	/// gives them works.
	/// </summary>
	public class TextBox : Control { }

	public class PasswordBox : Control { }

	public class RichEditBox : Control { }

	public class TextBlock : FrameworkElement
	{
		public bool IsTextSelectionEnabled { get; set; }
	}

	public enum Orientation { Vertical }

	public class RichTextBlock : FrameworkElement
	{
		public BlockCollection Blocks { get; } = new();
		public bool IsTextSelectionEnabled { get; set; } = true;
		public TextWrapping TextWrapping { get; set; } = TextWrapping.Wrap;
		public TextAlignment TextAlignment { get; set; }
		public double FontSize { get; set; } = 14;
		public FontFamily FontFamily { get; set; }
		public Thickness Padding { get; set; }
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
		public Brush Background { get; set; }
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

	public class ContentPresenter : FrameworkElement { }

	public class ScrollViewer : ContentControl
	{
		public ScrollMode HorizontalScrollMode { get; set; } = ScrollMode.Enabled;
		public ScrollMode VerticalScrollMode { get; set; } = ScrollMode.Enabled;
		public double HorizontalOffset { get; private set; }
		public double VerticalOffset { get; private set; }
		public double ViewportWidth => ActualWidth;
		public double ViewportHeight => ActualHeight;
		/// <summary>
		/// Extents here are set by hand and are not measured from content, unlike WinUI, where they
		/// are read-only. ScrollableWidth and ScrollableHeight stay 0 until an extent exceeds the
		/// actual size.
		/// </summary>
		public double ExtentWidth { get; set; }
		public double ExtentHeight { get; set; }
		public double ScrollableWidth => Math.Max(0, ExtentWidth - ViewportWidth);
		public double ScrollableHeight => Math.Max(0, ExtentHeight - ViewportHeight);
		public event EventHandler<ScrollViewerViewChangedEventArgs> ViewChanged;

		/// <summary>Moves the offsets (clamped to the scrollable range) and raises ViewChanged.</summary>
		public bool ChangeView(double? horizontalOffset, double? verticalOffset, float? zoomFactor, bool disableAnimation)
		{
			// zoomFactor and disableAnimation are ignored, and ViewChanged fires once,
			// synchronously. WinUI can animate and report intermediate views.
			if (horizontalOffset is { } h) HorizontalOffset = Math.Clamp(h, 0, ScrollableWidth);
			if (verticalOffset is { } v) VerticalOffset = Math.Clamp(v, 0, ScrollableHeight);
			ViewChanged?.Invoke(this, new ScrollViewerViewChangedEventArgs());
			return true;
		}
	}

	public sealed class ScrollViewerViewChangedEventArgs { }

	public sealed class ScrollingScrollOptions
	{
		public ScrollingScrollOptions(ScrollingAnimationMode animationMode) { }
	}

	/// <summary>WinUI's newer scroll control: offsets kept as state, ScrollTo moves them.</summary>
	public class ScrollView : Control
	{
		public double HorizontalOffset { get; private set; }
		public double VerticalOffset { get; private set; }
		public double ViewportWidth => ActualWidth;
		public double ViewportHeight => ActualHeight;
		public double ExtentWidth { get; set; }
		public double ExtentHeight { get; set; }
		public double ScrollableWidth => Math.Max(0, ExtentWidth - ViewportWidth);
		public double ScrollableHeight => Math.Max(0, ExtentHeight - ViewportHeight);
		public event TypedEventHandler<ScrollView, object> ViewChanged;

		public int ScrollTo(double horizontalOffset, double verticalOffset, ScrollingScrollOptions options)
		{
			HorizontalOffset = Math.Clamp(horizontalOffset, 0, ScrollableWidth);
			VerticalOffset = Math.Clamp(verticalOffset, 0, ScrollableHeight);
			ViewChanged?.Invoke(this, null);
			// This returns 0 for every request, where WinUI returns a new correlation id for each
			// one.
			return 0;
		}
	}

	public class ItemsPresenter : FrameworkElement { }

	public sealed class ScrollContentPresenter : ContentPresenter { }

	public class ItemsControl : Control
	{
		public Style ItemContainerStyle { get; set; }

		/// <summary>The item a container was made for; nothing here makes containers for items, so none has one.</summary>
		public object ItemFromContainer(DependencyObject container) => null;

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
		public static object GetToolTip(DependencyObject element) => element.GetValue(_toolTipProperty);
		public static void SetToolTip(DependencyObject element, object value) => element.SetValue(_toolTipProperty, value);
	}

	/// <summary>The WinUI WebView2 control: raises CoreWebView2Initialized once its core exists; it shows no page, so it raises no message or navigation event.</summary>
	public class WebView2 : FrameworkElement
	{
		public Microsoft.Web.WebView2.Core.CoreWebView2 CoreWebView2 { get; private set; }
		public global::Windows.UI.Color DefaultBackgroundColor { get; set; } = Microsoft.UI.Colors.White;

		public event TypedEventHandler<WebView2, Microsoft.Web.WebView2.Core.CoreWebView2InitializedEventArgs> CoreWebView2Initialized;
		public event TypedEventHandler<WebView2, Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived { add { } remove { } }

		public IAsyncAction EnsureCoreWebView2Async() => EnsureCoreWebView2Async(null);

		public IAsyncAction EnsureCoreWebView2Async(Microsoft.Web.WebView2.Core.CoreWebView2Environment environment)
		{
			if (CoreWebView2 is null)
			{
				CoreWebView2 = new Microsoft.Web.WebView2.Core.CoreWebView2(environment ?? new Microsoft.Web.WebView2.Core.CoreWebView2Environment());
				CoreWebView2Initialized?.Invoke(this, new Microsoft.Web.WebView2.Core.CoreWebView2InitializedEventArgs());
			}
			return new TaskAsyncAction(Task.CompletedTask);
		}
	}
}

namespace Microsoft.UI.Xaml.Controls.Primitives
{
	using Microsoft.UI.Xaml.Controls;

	public class ButtonBase : ContentControl
	{
		public System.Windows.Input.ICommand Command { get; set; }
		public object CommandParameter { get; set; }
		public event RoutedEventHandler Click;

		/// <summary>Raises Click and runs the command, as a press of the button would.</summary>
		public void RaiseClick()
		{
			Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
			if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
		}
	}

	/// <summary>
	/// RaiseClick on a toggle button does not flip IsChecked here, unlike a real press.
	/// </summary>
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
		public event RoutedEventHandler Checked;
		public event RoutedEventHandler Unchecked;
		public event RoutedEventHandler Indeterminate;
	}

	public class SelectorItem : ContentControl { }

	public class Selector : ItemsControl
	{
		private object _selectedItem;
		public object SelectedItem
		{
			get => _selectedItem;
			set
			{
				if (Equals(_selectedItem, value)) return;
				_selectedItem = value;
				// Any value is accepted, since there is no item list to check it against. The args
				// carry no added or removed items, unlike WinUI.
				SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
			}
		}
		public event SelectionChangedEventHandler SelectionChanged;
	}

	public sealed class ScrollBar : Control
	{
		public Orientation Orientation { get; set; }
	}

	public sealed class ScrollPresenter : FrameworkElement { }
}
