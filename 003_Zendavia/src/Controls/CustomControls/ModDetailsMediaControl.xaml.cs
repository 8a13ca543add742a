using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using Zendavia.Shared.Dtos.v1.Gamers.Mods;
using Microsoft.Maui.Controls.Shapes;

namespace Zendavia.Controls.CustomControls;

public partial class ModDetailsMediaControl
{
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(
        "Source",
        typeof(ObservableCollection<GameModeScreenshotDto>),
        typeof(ModDetailsMediaControl),
        null,
        BindingMode.TwoWay,
        propertyChanged: OnSourceChanged);

    public static readonly BindableProperty ImageClickedCommandProperty = BindableProperty.Create(
        "ImageClickedCommand",
        typeof(ICommand),
        typeof(ModDetailsMediaControl),
        null,
        BindingMode.TwoWay);

    public static readonly BindableProperty PrimaryProperty = BindableProperty.Create(
        "Primary",
        typeof(Color),
        typeof(ModDetailsMediaControl),
        Colors.White,
        BindingMode.TwoWay);

    private const double DotSize = 11;
    private int CurrentPage = 1;
    private int CurrentIndex;
    private int MaximumPages;
    private const int PageSize = 3;

    private readonly List<Rectangle> _rectangles = new();

    public ModDetailsMediaControl()
    {
        InitializeComponent();

        SizeChanged += ModDetailsMediaControl_SizeChanged;
        LeftCarretCommand = new Command(LeftCarretClicked);
        RightCarretCommand = new Command(RightCarretClicked);
        LeftButton.Command = LeftCarretCommand;
        RightButton.Command = RightCarretCommand;

        BindingContextChanged += OnBindingContextChanged;
    }

    private void OnBindingContextChanged(object? obj, EventArgs args)
    {
        MediaLayout.SetBinding(
            BindableLayout.ItemsSourceProperty,
            new Binding("Source", source: this));
    }

    public Command LeftCarretCommand { get; }
    public Command RightCarretCommand { get; }

    public ObservableCollection<GameModeScreenshotDto> Source
    {
        get => (ObservableCollection<GameModeScreenshotDto>)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    public ICommand ImageClickedCommand
    {
        get => (ICommand)GetValue(ImageClickedCommandProperty);
        set => SetValue(ImageClickedCommandProperty, value);
    }

    public Color Primary
    {
        get => (Color)GetValue(PrimaryProperty);
        set => SetValue(PrimaryProperty, value);
    }

    private static void OnSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (ModDetailsMediaControl)bindable;
        if (oldValue is ObservableCollection<GameModeScreenshotDto> oldCollection)
            oldCollection.CollectionChanged -= control.Source_CollectionChanged;
        if (newValue is ObservableCollection<GameModeScreenshotDto> newCollection)
            newCollection.CollectionChanged += control.Source_CollectionChanged;
        control.BuildSource();
    }

    private void Source_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        BuildSource();
    }

    private void ModDetailsMediaControl_SizeChanged(object sender, EventArgs e)
    {
        BuildSource();
    }

    private void BuildSource()
    {
        // An empty or missing source clears the old dots and hides the dots and carets.
        if (Source == null || Source.Count == 0)
        {
            DotStack.Children.Clear();
            _rectangles.Clear();
            CarretStack.IsVisible = false;
            DotStack.IsVisible = false;
            CurrentIndex = 0;
            return;
        }

        var totalItems = Source.Count;
        // Rounds up so a partial last page still counts: 7 screenshots at 3 per page give ceil(7 /
        // 3.0) = 3 pages, and 3 screenshots give 1 page, which hides the carets and dots.
        MaximumPages = (int)Math.Ceiling(totalItems / (double)PageSize);

        // Clear existing dots
        DotStack.Children.Clear();
        _rectangles.Clear();
        
        CarretStack.IsVisible = MaximumPages >= 2;
        DotStack.IsVisible = MaximumPages >= 2;

        // Create rectangles for all items
        for (var i = 0; i < totalItems; i++)
        {
            var rect = new Rectangle
            {
                Fill = i == CurrentIndex ? Colors.White : Color.FromRgba("#c4c4c4"),
                RadiusX = 10,
                RadiusY = 10,
                WidthRequest = DotSize,
                HeightRequest = DotSize,
                Opacity = 0,
                Scale = 0,
                TranslationX = 0
            };

            var tap = new TapGestureRecognizer();
            // Capture i for the lambda closure
            int capturedIndex = i;
            // A tap on a dot scrolls so that screenshot is first in view, even when that leaves a
            // partial page at the end; UpdateDots then places the highlight using the start-index
            // rule above.
            tap.Tapped += (s, e) =>
            {
                CurrentIndex = capturedIndex;
                UpdateDots();
                ScrollToIndex();
            };

            rect.GestureRecognizers.Add(tap);

            DotStack.Children.Add(rect);
            _rectangles.Add(rect);
        }

        // Set the dot stack width (visible width)
        DotStack.WidthRequest = Math.Min(totalItems * DotSize, 77);

        UpdateDots();
    }

    private async void ScrollToIndex()
    {
        // Each screenshot step scrolls by a fixed 176 units, so index 4 scrolls to x = 704; this
        // offset has to match the rendered width of one screenshot plus its gap.
        var scrollToX = CurrentIndex * 176;
        await MediaScrollView.ScrollToAsync(scrollToX, 0, true);
        // Runs only after the scroll animation completes, so CurrentPage trails CurrentIndex while
        // a scroll is still in progress.
        CurrentPage = (CurrentIndex / PageSize) + 1;
    }

    private void LeftCarretClicked()
    {
        CurrentIndex = Math.Max(0, CurrentIndex - PageSize);
        UpdateDots();
        ScrollToIndex();
    }

    private void RightCarretClicked()
    {
        // The last start index that still fills a whole page: with 7 screenshots it is 4, so
        // stepping right goes 0, 3, 4. With fewer than 3 screenshots it is clamped to 0.
        var maxSourceIndex = Math.Max(0, Source.Count - PageSize);

        if (CurrentIndex < maxSourceIndex)
        {
            CurrentIndex += PageSize;

            if (CurrentIndex > maxSourceIndex)
            {
                CurrentIndex = maxSourceIndex;
            }
        }
        else
        {
            CurrentIndex = maxSourceIndex;
        }
        UpdateDots();
        ScrollToIndex();
    }

    private double ComputeVisibleWidth(int fromIndex, int toIndex)
    {
        // Use the same scale function as UpdateDots:
        // scale(x) = clamp(1 + 0.13333*x - 0.06666*x^2, 0, 1)
        // where x is the distance from the first visible dot
        double width = 0;

        for (var i = fromIndex; i <= toIndex; i++)
        {
            // Distance x from the first visible dot
            var x = i - fromIndex;
            var scale = ScaleValueForIndex(x);
            width += DotSize * scale;
        }

        return width;
    }

    private double ScaleValueForIndex(int x)
    {
        // Parabolic scale function:
        // scale(x) = clamp(1 + 0.13333*x - 0.06666*x^2, 0, 1)
        return Math.Clamp(1 + 0.13333333333333333 * x - 0.06666666666666667 * (x * x), 0, 1);
    }

    private double ComputeTranslation(int index, int fromIndex, double visibleWidth)
    {
        // Calculate the translation using the same scale function as ComputeVisibleWidth
        double cumulativeWidth = 0;

        // Sum the widths of all items before the target index
        for (var i = 0; i < index; i++)
        {
            // Distance x from the first visible dot (same as in ComputeVisibleWidth)
            var x = i - fromIndex;
            var scale = ScaleValueForIndex(x);
            cumulativeWidth += DotSize * scale;
        }

        // The visible area starts at fromIndex * DotSize (the expected start position)
        // We subtract this to get relative translation within the visible area
        return cumulativeWidth - (fromIndex * DotSize);
    }

    private void UpdateDots()
    {
        if (_rectangles.Count == 0) return;
        var totalItems = _rectangles.Count;

        // Calculate the source index we are currently showing.
        var primaryDotIndex =
            CurrentIndex == 0
                ? 0 // First page shows index 0
                : CurrentIndex >= Source.Count - PageSize
                    ? Source.Count - 1 // Last page shows last index
                    : CurrentIndex + 1; // Subsequent pages show CurrentIndex + 1

        // Calculate which dots should be visible (5 dots max)
        var fromIndex = Math.Max(0, primaryDotIndex - 2); // Start from here for VISUAL purposes
        var toIndex = Math.Min(totalItems - 1, primaryDotIndex + 2); // End at here for VISUAL purposes

        // Compute the width of the visible window
        var visibleWidth = ComputeVisibleWidth(fromIndex, toIndex);

        // Calculate translation for each rectangle
        for (var i = 0; i < totalItems; i++)
        {
            // Distance from the first visible dot
            var x = i - fromIndex;
            var scale = ScaleValueForIndex(x);

            var translation = ComputeTranslation(i, fromIndex, visibleWidth);

            // Opacity: primary dot is 1.0, others are 0.5
            var opacity = i == primaryDotIndex ? 1.0 : 0.5;

            // Fill color
            _rectangles[i].Fill = i == primaryDotIndex ? Colors.White : Color.FromRgba("#c4c4c4");

            // Animate
            _rectangles[i].ScaleToAsync(scale, 250, Easing.CubicOut);
            _rectangles[i].TranslateToAsync(translation, 0, 250, Easing.CubicOut);
            _rectangles[i].FadeToAsync(opacity, 250, Easing.CubicOut);
        }
    }
}
