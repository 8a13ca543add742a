/*
 * Shows a vertical stack of caller-supplied views with hidden scrollbars and steps one item per
 * scroll event. The viewport is bound to ItemWidth and ItemHeight, so one item fills it. Setting
 * ItemsSource rebuilds the stack and updates ItemCount. Any change to CurrentIndex, whether from a
 * user scroll or from a binding, animates the scroll to CurrentIndex * ItemHeight. While that
 * animation runs, IsAnimating is true and input is blocked, so the Scrolled events it raises don't
 * move the index again.
 */
namespace Zendavia.Controls;

public class ZendaviaCarouselView : ContentView
{
	public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
		nameof(ItemsSource),
		typeof(IEnumerable<ContentView>),
		typeof(ZendaviaCarouselView),
		propertyChanged: OnItemsSourceChanged);

	public static readonly BindableProperty ItemWidthProperty =
		BindableProperty.Create(
			nameof(ItemWidth),
			typeof(double),
			typeof(ZendaviaCarouselView),
			1260.0);

	public static readonly BindableProperty ItemHeightProperty =
		BindableProperty.Create(
			nameof(ItemHeight),
			typeof(double),
			typeof(ZendaviaCarouselView),
			620.0);

	/// <summary>
	/// Its setter is private; OnItemsSourceChanged sets it, and it is the upper bound for
	/// CurrentIndex.
	/// </summary>
	public static readonly BindableProperty ItemCountProperty = BindableProperty.Create(
		nameof(ItemCount),
		typeof(int),
		typeof(ZendaviaCarouselView),
		0);

	/// <summary>
	/// Two-way, so user scrolling is pushed back to the binding source, and a value set from the
	/// source scrolls the view.
	/// </summary>
	public static readonly BindableProperty CurrentIndexProperty =
	BindableProperty.Create(
		nameof(CurrentIndex),
		typeof(int),
		typeof(ZendaviaCarouselView),
		0,
		BindingMode.TwoWay,
		propertyChanged: OnCurrentIndexChanged);

    public static readonly BindableProperty IsAnimatingProperty =
BindableProperty.Create(
    nameof(IsAnimating),
    typeof(bool),
    typeof(ZendaviaCarouselView),
    false,
    BindingMode.TwoWay);


    #region Views
    private StackLayout view;
	private ScrollView scrollView;
	/// <summary>
	/// Holds the top offset of the current item rather than the raw scroll offset, and is the
	/// baseline for judging scroll direction.
	/// </summary>
	private double previousScrollY;
	#endregion
	#region Constructors
	public ZendaviaCarouselView()
	{
		view = new StackLayout
		{
			Orientation = StackOrientation.Vertical
		};

		scrollView = new ScrollView
		{
			Orientation = ScrollOrientation.Vertical,
			HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
			VerticalScrollBarVisibility = ScrollBarVisibility.Never,
			WidthRequest = 1260,
			HeightRequest = ItemHeight
		};

		// These bindings replace the initial width and height requests above and keep the viewport
		// equal to one item.
		scrollView.SetBinding(
			VisualElement.HeightRequestProperty,
			new Binding(nameof(ItemHeight), source: this));

		scrollView.SetBinding(
            VisualElement.WidthRequestProperty,
            new Binding(nameof(ItemWidth), source: this));

        InitializeCarousel();
	}
	#endregion

	#region Public Methods
	public double ItemWidth
	{
		get => (double)GetValue(ItemWidthProperty);
		set => SetValue(ItemWidthProperty, value);
	}

	public double ItemHeight
	{
		get => (double)GetValue(ItemHeightProperty);
		set => SetValue(ItemHeightProperty, value);
	}

	public IEnumerable<ContentView> ItemsSource
	{
		get => (IEnumerable<ContentView>)GetValue(ItemsSourceProperty);
		set => SetValue(ItemsSourceProperty, value);
	}

	public int ItemCount
	{
		get => (int)GetValue(ItemCountProperty);
		private set => SetValue(ItemCountProperty, value);
	}

	public int CurrentIndex
	{
		get => (int)GetValue(CurrentIndexProperty);
		set => SetValue(CurrentIndexProperty, value);
	}

	public bool IsAnimating
	{
		get => (bool)GetValue(IsAnimatingProperty);
		set => SetValue(IsAnimatingProperty, value);
	}
	#endregion

	#region Private Methods
	private void InitializeCarousel()
	{
		// Content of the children created inside the stacklayout.
		scrollView.Content = view;

		// Add content to to the contentview
		Content = scrollView;

        // Bind scroll position
        scrollView.Scrolled += ScrollView_Scrolled;
    }

    /// <summary>
    /// Moves exactly one item per event whatever the distance. For example, with ItemHeight 620 at
    /// index 1 (baseline 620), an event at 700 sets the index to 2, which starts the scroll to 1240
    /// and sets the baseline to 1240.
    /// </summary>
    private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
    {
		if (IsAnimating)
			return;

        // Scroll down
        if (e.ScrollY > previousScrollY)
        {
            // The clamp holds the index at the last item: with ItemCount 3, index 2 stays 2.
            CurrentIndex = Math.Clamp(
                CurrentIndex + 1,
                0,
                ItemCount - 1);
        }

        // Scroll up
        if (e.ScrollY < previousScrollY)
        {
            CurrentIndex = Math.Clamp(
                CurrentIndex - 1,
                0,
                ItemCount - 1);
        }

        // Setting the baseline to the snapped item position means the next event is compared
        // against where the animation is heading.
        previousScrollY = CurrentIndex * ItemHeight;
    }

	/// <summary>
	/// Declared async void because it is started from the property-changed callback, which cannot
	/// await it.
	/// </summary>
	private async void ScrollToCurrentIndex()
	{
		var targetY = CurrentIndex * ItemHeight;

		try
		{
			// Both flags are set before the first await, so Scrolled events raised by the
			// animation are ignored and user gestures are blocked.
			IsAnimating = true;
			scrollView.InputTransparent = true;
			await scrollView.ScrollToAsync(
				x: 0,
				y: targetY,
				animated: true);
		}
		finally
		{
			// The finally block clears both flags even if the scroll throws, so scrolling is not
			// left disabled.
			IsAnimating = false;
			scrollView.InputTransparent = false;
		}
	}
	#endregion
	#region Events
	private static void OnItemsSourceChanged(
		BindableObject bindable,
		object oldValue,
		object newValue)
	{
		var control = (ZendaviaCarouselView)bindable;

		// A null or empty ItemsSource keeps the existing children and ItemCount.
		if (control.ItemsSource == null)
			return;

		if (control.ItemsSource.Count() == 0)
			return;

		// Clearing first makes a new ItemsSource replace the old items instead of being appended
		// to them.
		control.view.Children.Clear();

		foreach (var item in control.ItemsSource)
		{
			control.view.Children.Add(item);
		}

		control.ItemCount = control.ItemsSource.Count();
	}

    private static void OnCurrentIndexChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (ZendaviaCarouselView)bindable;
		// While a scroll animation is running, an index change does not start a second scroll.
		if (control.IsAnimating)
			return;
        var oldIndex = (int)oldValue;
        var newIndex = (int)newValue;

        if (oldIndex != newIndex)
        {
            control.ScrollToCurrentIndex();
        }
    }
	#endregion
}
