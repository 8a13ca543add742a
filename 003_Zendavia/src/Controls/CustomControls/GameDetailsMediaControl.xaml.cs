/*
 * Shows a horizontally scrolling row of game media with left and right caret buttons and a row of
 * indicator dots. The items layout is bound to Source when the binding context changes, while
 * BuildSource rebuilds one dot per item whenever the Source property is assigned or the control is
 * resized. Caret commands and dot taps all move the shared CurrentIndex, then call UpdateDots to
 * rescale, shift and fade the dots around a center dot, and ScrollToIndex to bring that item into
 * view. UpdateDots does nothing until BuildSource has created the dots.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Zendavia.Models;
using Zendavia.Resources.Strings;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls.CustomControls;

public partial class GameDetailsMediaControl : ContentView
{
    /// <summary>
    /// The change callback fires only when the property is assigned a new collection, not when
    /// items are added to or removed from the existing one.
    /// </summary>
    public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(System.Collections.ObjectModel.ObservableCollection<GameMedium>), typeof(GameDetailsMediaControl), (object?)null, BindingMode.OneWay, propertyChanged: OnSourceChanged);

    public System.Collections.ObjectModel.ObservableCollection<GameMedium> Source
    {
        get { return (System.Collections.ObjectModel.ObservableCollection<GameMedium>)GetValue(SourceProperty); }
        set { SetValue(SourceProperty, value); }
    }

    public static readonly BindableProperty ImageClickedCommandProperty = BindableProperty.Create("ImageClickedCommand", typeof(ICommand), typeof(GameDetailsMediaControl));

    public ICommand ImageClickedCommand
    {
        get { return (ICommand)GetValue(ImageClickedCommandProperty); }
        set { SetValue(ImageClickedCommandProperty, value); }
    }

    public static readonly BindableProperty PrimaryProperty = BindableProperty.Create("Primary", typeof(Color), typeof(GameDetailsMediaControl), Colors.White);

    public Color Primary
    {
        get { return (Color)GetValue(PrimaryProperty); }
        set { SetValue(PrimaryProperty, value); }
    }

    /// <summary>
    /// Width and height of one dot at full scale, used for layout widths and translation sums.
    /// </summary>
    const double DotSize = 11;

    /// <summary>
    /// Index of the first item of the visible window, kept between 0 and Source.Count - PageSize by
    /// the caret handlers.
    /// </summary>
    private int CurrentIndex = 0;

    public Command LeftCarretCommand { get; }
    public Command RightCarretCommand { get; }

    private int CurrentPage = 1;

    /// <summary>
    /// Holds the same dot shapes as DotStack.Children, in item order, so UpdateDots can address
    /// them by index.
    /// </summary>
    private System.Collections.Generic.List<Microsoft.Maui.Controls.Shapes.Rectangle> _rectangles = new System.Collections.Generic.List<Microsoft.Maui.Controls.Shapes.Rectangle>();
    private int MaximumPages = 0;
    private static void OnSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        ((GameDetailsMediaControl)bindable).BuildSource();
    }

    /// <summary>
    /// Number of items a caret press moves by.
    /// </summary>
    const int PageSize = 3;

    public GameDetailsMediaControl()
    {
        InitializeComponent();
        SizeChanged += GameDetailsMediaControl_SizeChanged;
        LeftCarretCommand = new Command(LeftCarretClicked);
        RightCarretCommand = new Command(RightCarretClicked);

        LeftButton.Command = LeftCarretCommand;
        RightButton.Command = RightCarretCommand;


        BindingContextChanged += OnBindingContextChanged;
    }


    void OnBindingContextChanged(object? obj, EventArgs args)
    {
        // Feeds the media layout from this control's own Source, regardless of what the new
        // binding context is.
        MediaLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding
        {
            Path = nameof(Source),
            Source = this
        });
    }

    private void GameDetailsMediaControl_SizeChanged(object? sender, EventArgs e)
    {

        BuildSource();
    }

    private void BuildSource()
    {
        // With no items, the previous dots and caret visibility stay as they were.
        if (Source == null || Source.Count == 0) return;

        var count = Source.Count;

        // For example, 7 items give ceil(7 / 3) = 3 pages.
        MaximumPages = (int)Math.Ceiling((double)count / PageSize);

        DotStack.Children.Clear();
        _rectangles.Clear();

        // The carets and dots show only for four or more items, since three or fewer fit on one
        // page.
        CarretStack.IsVisible = MaximumPages >= 2;
        DotStack.IsVisible = MaximumPages >= 2;

        for (int i = 0; i < count; i++)
        {
            // Each dot starts invisible and at zero scale; the UpdateDots call at the end animates
            // it into place.
            var rect = new Microsoft.Maui.Controls.Shapes.Rectangle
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
            // Copies the loop variable so each tap handler keeps its own index.
            int capturedIndex = i;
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

        // Caps the dot strip at seven dots wide, so 10 items give 77 units rather than 110.
        DotStack.WidthRequest = Math.Min(count * DotSize, 7 * DotSize);

        UpdateDots();
    }
    private async void ScrollToIndex()
    {
        // Each item is assumed to take 176 units of horizontal space, so index 3 scrolls to x =
        // 528.
        double baseX = CurrentIndex * (160 + 16);
        await MediaScrollView.ScrollToAsync(baseX, 0, true);

        // Runs only after the animated scroll finishes.
        CurrentPage = (CurrentIndex / PageSize) + 1;
    }

    void LeftCarretClicked()
    {


        // Steps back one page without going below 0; from 2 it goes to 0.
        CurrentIndex = Math.Max(0, CurrentIndex - PageSize);


        UpdateDots();
        ScrollToIndex();
    }
    void RightCarretClicked()
    {



        // The last index at which a full page still fits; with 8 items this is 5, so presses go 0,
        // 3, 5, then stay at 5.
        var maxStart = Math.Max(0, Source.Count - PageSize);

        if (CurrentIndex < maxStart)
        {
            CurrentIndex += PageSize;
            if (CurrentIndex > maxStart)
                CurrentIndex = maxStart;
        }
        else
        {
            CurrentIndex = maxStart;
        }


        UpdateDots();
        ScrollToIndex();
    }




    /// <summary>
    /// Sums the scaled widths of the dots from fromIndex to toIndex, with the scale based on each
    /// dot's offset from fromIndex.
    /// </summary>
    double ComputeVisibleWidth(int fromIndex, int toIndex)
    {
        double width = 0;
        for (int i = fromIndex; i <= toIndex; i++)
        {
            var x = i - fromIndex;

            double scale = ScaleValueForIndex(x);
            width += (DotSize * scale);
        }
        return width;
    }

    double ScaleValueForIndex(int x)
    {
        // Traced values: offsets 0, 1 and 2 give 1 (1.067 is clamped), 3 gives 0.8, 4 gives about
        // 0.467, and 5 gives 0. Offsets -1 and -2 give 0.8 and about 0.467, and -3 gives 0.
        double result = 1.0 + (0.13333333333333333 * x) - (0.06666666666666667 * x * x);

        const double minScale = 0.0;
        const double maxScale = 1.0;

        return Math.Clamp(result, minScale, maxScale);
    }
    /// <summary>
    /// Adds up the scaled widths of every dot before index, then subtracts the unscaled width of
    /// the dots before fromIndex. The visibleWidth argument is not read.
    /// </summary>
    double ComputeTranslation(int index, int fromIndex, double visibleWidth)
    {
        double x = 0;
        for (int i = 0; i < index; i++)
        {
            var localX = (i - fromIndex);

            var s = ScaleValueForIndex(localX);
            var finalWidth = DotSize * s;
            x += finalWidth;
        }

        // With fromIndex 2 and index 3, the widths are about 5.13, 8.8 and 11, which sum to about
        // 24.93. Subtracting 22 gives a translation of about 2.93.
        return x - (fromIndex * DotSize);
    }










    void UpdateDots()
    {
        if (_rectangles.Count == 0)
            return;

        int total = _rectangles.Count;

        // The center dot marks the middle of the visible page, or an end item at either edge. With
        // 8 items, a CurrentIndex of 3 gives center 4, and 5 gives center 7.
        int center;
        if (CurrentIndex == 0)
            center = 0;
        else if (CurrentIndex >= Source.Count - PageSize)
            center = Source.Count - 1;
        else
            center = CurrentIndex + 1;

        // The window covers up to two dots on each side of the center, clipped to the list; its
        // start is the reference point for each dot's scale.
        int start = Math.Max(0, center - 2);
        int end = Math.Min(total - 1, center + 2);

        double visibleWidth = ComputeVisibleWidth(start, end);

        for (int i = 0; i < total; i++)
        {
            int localX = i - start;

            double scale = ScaleValueForIndex(localX);

            double translation = ComputeTranslation(i, start, visibleWidth);

            // Only the center dot becomes fully opaque; every other dot fades to half opacity.
            double opacity = i == center ? 1 : 0.5;

            _rectangles[i].Fill = i == center
                ? Colors.White
                : Color.FromRgba("#c4c4c4");

            // The three animations are started without awaiting, so they run together over 250 ms.
            _rectangles[i].ScaleToAsync(scale, 250, Easing.CubicOut);
            _rectangles[i].TranslateToAsync(translation, 0, 250, Easing.CubicOut);
            _rectangles[i].FadeToAsync(opacity, 250, Easing.CubicOut);
        }
    }
}
