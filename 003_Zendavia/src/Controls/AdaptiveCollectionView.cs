/*
 * A vertical grid collection view that sets its column count from its own width and a fixed item
 * width, and runs a load-more command as scrolling nears the end of the items. Width changes, size
 * changes and the width, spacing and column-limit properties all lead to RecomputeSpan, which
 * writes the span into the single GridItemsLayout the view owns. Each Scrolled event estimates the
 * last visible index from ItemHeight, ItemSpacing and that span, and within the threshold calls
 * TryTriggerLoadMore. The field _gatedAtCount is the gate they share: a load records the item
 * count, and a new count, a new items source or a collection-change event clears it.
 */
using System.Collections.Specialized;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace Zendavia.Controls;

public class AdaptiveCollectionView : CollectionView {
    public static readonly BindableProperty ItemWidthProperty =
        BindableProperty.Create(nameof(ItemWidth), typeof(double), typeof(AdaptiveCollectionView), 0.0, BindingMode.OneWay, null,
            (b, _, _) => ((AdaptiveCollectionView)b).RecomputeSpan());

    public static readonly BindableProperty ItemHeightProperty =
        BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(AdaptiveCollectionView), 0.0);

    /// <summary>
    /// Spacing is copied into both directions of the grid before the span is recomputed, since the
    /// column count depends on it.
    /// </summary>
    public static readonly BindableProperty ItemSpacingProperty =
        BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(AdaptiveCollectionView), 2.0, BindingMode.OneWay, null,
            (b, _, n) => {
                var self = (AdaptiveCollectionView)b;
                var s = (double)n;
                self._gridLayout.HorizontalItemSpacing = s;
                self._gridLayout.VerticalItemSpacing = s;
                self.RecomputeSpan();
            });

    public static readonly BindableProperty MinColumnsProperty =
        BindableProperty.Create(nameof(MinColumns), typeof(int), typeof(AdaptiveCollectionView), 1, BindingMode.OneWay, null,
            (b, _, _) => ((AdaptiveCollectionView)b).RecomputeSpan());

    public static readonly BindableProperty MaxColumnsProperty =
        BindableProperty.Create(nameof(MaxColumns), typeof(int), typeof(AdaptiveCollectionView), int.MaxValue,
            BindingMode.OneWay, null, (b, _, _) => ((AdaptiveCollectionView)b).RecomputeSpan());

    public static readonly BindableProperty LoadMoreCommandProperty =
        BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(AdaptiveCollectionView));

    public static readonly BindableProperty CanLoadMoreProperty =
        BindableProperty.Create(nameof(CanLoadMore), typeof(bool), typeof(AdaptiveCollectionView), true);

    public static readonly BindableProperty GateLoadMoreUntilResetProperty =
        BindableProperty.Create(nameof(GateLoadMoreUntilReset), typeof(bool), typeof(AdaptiveCollectionView), true);

    public static readonly BindableProperty LoadMoreThresholdItemsProperty =
        BindableProperty.Create(nameof(LoadMoreThresholdItems), typeof(int), typeof(AdaptiveCollectionView), 24);

    private readonly GridItemsLayout _gridLayout;

    // Item count when load-more last ran; -1 when no load is pending. Any change of the items
    // source or of its items also resets it.
    private int _gatedAtCount = -1;
    private INotifyCollectionChanged? _observedSource;

    public AdaptiveCollectionView() {
        // The spacing callback only runs when the value changes, so the layout is seeded here from
        // the default spacing; the span starts at 1 until a width is known.
        _gridLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical) {
            HorizontalItemSpacing = ItemSpacing,
            VerticalItemSpacing = ItemSpacing,
            Span = 1
        };
        ItemsLayout = _gridLayout;

        // The span depends on the view's own width, which is unknown at construction, so it is
        // recomputed on each resize.
        SizeChanged += (_, __) => RecomputeSpan();

        Scrolled += OnScrolled;
    }

    public double ItemWidth { get => (double)GetValue(ItemWidthProperty); set => SetValue(ItemWidthProperty, value); }
    public double ItemHeight { get => (double)GetValue(ItemHeightProperty); set => SetValue(ItemHeightProperty, value); }
    public double ItemSpacing { get => (double)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }
    public int MinColumns { get => (int)GetValue(MinColumnsProperty); set => SetValue(MinColumnsProperty, value); }
    public int MaxColumns { get => (int)GetValue(MaxColumnsProperty); set => SetValue(MaxColumnsProperty, value); }

    /// <summary>
    /// Returns early, leaving the span as is, until both the item width and the view width are
    /// positive.
    /// </summary>
    protected virtual void RecomputeSpan() {
        if (ItemWidth <= 0 || Width <= 0) return;

        var available = Width;
        if (available <= 0) return;

        var cell = ItemWidth + ItemSpacing;
        if (cell <= 0) return;

        // Adding one spacing to the width counts n items with only n-1 gaps between them: width
        // 500, item 150 and spacing 10 give floor(510 / 160) = 3 columns, which take 3*150 + 2*10
        // = 470.
        var target = (int)Math.Floor((available + ItemSpacing) / cell);

        target = Math.Max(1, target);
        // MaxColumns is applied last, so it wins when MinColumns exceeds it.
        target = Math.Max(MinColumns, target);
        target = Math.Min(MaxColumns, target);

        // Setting the span only on change avoids a layout pass for every resize that keeps the
        // same column count.
        if (_gridLayout.Span != target)
            _gridLayout.Span = target;
    }

    /// <summary>
    /// Never below 1, so the index estimate in OnScrolled always has at least one column.
    /// </summary>
    private int Span => Math.Max(1, _gridLayout.Span);

    public ICommand? LoadMoreCommand { get => (ICommand?)GetValue(LoadMoreCommandProperty); set => SetValue(LoadMoreCommandProperty, value); }
    public bool CanLoadMore { get => (bool)GetValue(CanLoadMoreProperty); set => SetValue(CanLoadMoreProperty, value); }
    public bool GateLoadMoreUntilReset { get => (bool)GetValue(GateLoadMoreUntilResetProperty); set => SetValue(GateLoadMoreUntilResetProperty, value); }
    public int LoadMoreThresholdItems { get => (int)GetValue(LoadMoreThresholdItemsProperty); set => SetValue(LoadMoreThresholdItemsProperty, value); }

    private void OnScrolled(object? sender, ItemsViewScrolledEventArgs e) {
        // With no item height, rows cannot be measured, so load-more is not triggered by
        // scrolling.
        if (ItemHeight <= 0) return;

        var count = GetCount();
        // GetCount gives -1 for sources that are neither IList nor ICollection, so those sources,
        // like empty ones, never trigger load-more here.
        if (count <= 0) return;

        // Clears the gate even for sources that raise no change events, as soon as the count
        // differs from the count recorded at the last load.
        if (_gatedAtCount >= 0 && count != _gatedAtCount) _gatedAtCount = -1;

        var rowH = ItemHeight + ItemSpacing;
        if (rowH <= 0) return;

        var viewH = Height;
        if (viewH <= 0) return;

        var firstRow = (int)Math.Floor(e.VerticalOffset / rowH);
        if (firstRow < 0) firstRow = 0;

        var visibleRows = (int)Math.Ceiling(viewH / rowH);
        if (visibleRows < 1) visibleRows = 1;

        // Treats every row from the first visible one as full: item height 200, spacing 10, offset
        // 1000 and height 700 give first row 4 and 4 visible rows, so with 3 columns the index is
        // 8*3-1 = 23; 40 items leave 16, within the default threshold of 24.
        var lastVisibleIndex = (firstRow + visibleRows) * Span - 1;
        if (lastVisibleIndex > count - 1) lastVisibleIndex = count - 1;

        var remaining = (count - 1) - lastVisibleIndex;
        // This fires on every scroll event within the threshold; repeated calls are held back by
        // the gate until the item count changes, by CanLoadMore and by the command's CanExecute.
        if (remaining <= LoadMoreThresholdItems)
            TryTriggerLoadMore();
    }

    /// <summary>
    /// Moves the collection-change subscription from the old items source to the new one, so events
    /// from a replaced source no longer reset the gate.
    /// </summary>
    protected override void OnPropertyChanged(string? propertyName = null) {
        base.OnPropertyChanged(propertyName);
        if (propertyName != ItemsSourceProperty.PropertyName) return;
        if (_observedSource is not null) _observedSource.CollectionChanged -= OnSourceCollectionChanged;
        _observedSource = ItemsSource as INotifyCollectionChanged;
        if (_observedSource is not null) _observedSource.CollectionChanged += OnSourceCollectionChanged;
        _gatedAtCount = -1;
    }

    private void OnSourceCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => _gatedAtCount = -1;

    private int GetCount() {
        if (ItemsSource is System.Collections.IList list) return list.Count;
        if (ItemsSource is System.Collections.ICollection coll) return coll.Count;
        return -1;
    }

    /// <summary>
    /// The checks run in order: a command must be set, CanLoadMore true, the gate open if gating is
    /// on, and CanExecute true.
    /// </summary>
    private void TryTriggerLoadMore() {
        var cmd = LoadMoreCommand;
        if (cmd is null) return;
        if (!CanLoadMore) return;
        if (GateLoadMoreUntilReset && _gatedAtCount >= 0) return;
        if (!cmd.CanExecute(null)) return;
        // The count is recorded before Execute so later scroll events see the gate closed; if
        // Execute adds items and the source raises a change event, the gate is cleared again.
        _gatedAtCount = GetCount();
        cmd.Execute(null);
    }
}
