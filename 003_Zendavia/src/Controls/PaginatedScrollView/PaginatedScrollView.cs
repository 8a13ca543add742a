/*
 * Extends a scroll view to run a bindable command when scrolling nears the bottom of its content.
 * Each Scrolled event is first filtered by a one-second cooldown, the IsLoading flag and a null
 * command. It then copies the offset into the two-way ScrollPosition and runs the command within
 * Threshold of the end. Setting ScrollPosition from a binding scrolls the view to that offset.
 */
using System.Windows.Input;

namespace Zendavia.Controls.PaginatedScrollView;

public class PaginatedScrollView : ScrollView
{
    public static readonly BindableProperty LoadMoreCommandProperty =
        BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(PaginatedScrollView));

    public ICommand LoadMoreCommand
    {
        get => (ICommand)GetValue(LoadMoreCommandProperty);
        set => SetValue(LoadMoreCommandProperty, value);
    }

    public static readonly BindableProperty ThresholdProperty =
        BindableProperty.Create(nameof(Threshold), typeof(double), typeof(PaginatedScrollView), 100d);

    public double Threshold
    {
        get => (double)GetValue(ThresholdProperty);
        set => SetValue(ThresholdProperty, value);
    }

    public static readonly BindableProperty IsLoadingProperty =
        BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(PaginatedScrollView), false);

    public bool IsLoading
    {
        get => (bool)GetValue(IsLoadingProperty);
        set => SetValue(IsLoadingProperty, value);
    }

    public static readonly BindableProperty ScrollPositionProperty =
        BindableProperty.Create(nameof(ScrollPosition), typeof(double), typeof(PaginatedScrollView), 0d, BindingMode.TwoWay,
            propertyChanged: OnScrollPositionChanged);

    public double ScrollPosition
    {
        get => (double)GetValue(ScrollPositionProperty);
        set => SetValue(ScrollPositionProperty, value);
    }

    /// <summary>
    /// This is reset only when a load starts, and it is also set at construction, so scroll events
    /// in the view's first second are ignored.
    /// </summary>
    private DateTime lastScrolled = DateTime.Now;

    public PaginatedScrollView() => Scrolled += OnScrolled;

    private static void OnScrollPositionChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var me = (PaginatedScrollView)bindable;
        // OnScrolled writes the current offset here, so the values already match and no scroll
        // starts; only an outside change moves the view.
        if (me.ScrollY != (double)newValue)
            me.ScrollToAsync(0d, (double)newValue, true);
    }

    private void OnScrolled(object? sender, ScrolledEventArgs e)
    {
        // Within one second of the last load every event is dropped, including the ScrollPosition
        // update.
        if (lastScrolled + TimeSpan.FromSeconds(1d) > DateTime.Now || IsLoading || LoadMoreCommand == null) return;
        ScrollPosition = e.ScrollY;

        // With content 2000, height 800 and Threshold 100, loading starts once ScrollY reaches
        // 1100.
        if (ScrollY >= ContentSize.Height - Height - Threshold)
        {
            if (ContentSize.Height > Height)
            {
                lastScrolled = DateTime.Now;
                if (LoadMoreCommand.CanExecute(null))
                    LoadMoreCommand.Execute(null);
            }
        }
    }

    public virtual void OnPointerWheelChanged()
    {
        // This loads only when content is at most 10 taller than the view: with height 800 and
        // content 805, 795 is not above 800, so it loads.
        if (ContentSize.Height - 10d > Height) return;

        if (LoadMoreCommand?.CanExecute(null) ?? false)
            LoadMoreCommand.Execute(null);
    }
}
