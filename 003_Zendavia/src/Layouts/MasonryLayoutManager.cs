/*
 * Places the visible children of an IMasonryLayout in equal-width columns, putting each child into
 * the currently shortest column. Measure and ArrangeChildren repeat the same placement. Measure
 * asks each child for its height at the column width and totals the layout size. ArrangeChildren
 * then reuses the heights children reported as DesiredSize, so it relies on Measure having run
 * with the same children and settings.
 */
using Microsoft.Maui.Layouts;

namespace Zendavia.Layouts;

public class MasonryLayoutManager : LayoutManager
{
    private IMasonryLayout _masonry;

    public MasonryLayoutManager(IMasonryLayout masonry) : base(masonry) => _masonry = masonry;

    /// <inheritdoc />
    public override Size Measure(double widthConstraint, double heightConstraint)
    {
        var padding = _masonry.Padding;
        var columnCount = _masonry.Columns;
        var spacing = _masonry.Spacing;

        // Item width computed directly from the constraint
        var itemWidth = (widthConstraint - padding.HorizontalThickness - MeasureColumnSpacing(spacing, columnCount)) / columnCount;

        var height = 0.0;
        var columnHeights = Enumerable.Repeat(0.0, columnCount).ToArray();
        var itemsInRow = 0;
        var currentColumnIndex = 0;

        for (var i = 0; i < _masonry.Count; i++)
        {
            var child = _masonry[i];

            if (child.Visibility == Visibility.Collapsed)
                continue;

            itemsInRow++;

            var size = child.Measure(itemWidth, double.PositiveInfinity);
            // Spacing is added after every item, so the tallest column overshoots by one spacing,
            // which is subtracted once below.
            columnHeights[currentColumnIndex] += size.Height + spacing;
            height = Math.Max(height, columnHeights[currentColumnIndex]);
            // Ties go to the lowest index, so the first items fill columns from left to right.
            currentColumnIndex = GetNextColumnIndex(columnHeights);
        }

        // When fewer items are displayed than available columns we recompute the width constraint
        var visibleColumnCount = Math.Min(itemsInRow, columnCount);
        // Example: 2 visible items in 3 columns of 120 with spacing 10 give 2 * 120 + 10 = 250
        // before padding.
        var width = visibleColumnCount * itemWidth + MeasureColumnSpacing(spacing, visibleColumnCount);

        // Add padding to get global width
        width += padding.HorizontalThickness;

        // Remove spacing after the last item and the padding
        height -= spacing;
        height += padding.VerticalThickness;

        var resultWidth = ResolveConstraints(widthConstraint, _masonry.Width, width, _masonry.MinimumWidth, _masonry.MaximumWidth);
        var resultHeight = ResolveConstraints(heightConstraint, _masonry.Height, height, _masonry.MinimumHeight, _masonry.MaximumHeight);
        return new Size(resultWidth, resultHeight);
    }

    /// <inheritdoc />
    public override Size ArrangeChildren(Rect bounds)
    {
        var padding = _masonry.Padding;
        var columnCount = _masonry.Columns;
        var spacing = _masonry.Spacing;

        // Item width computed directly from the bounds
        var columnWidth = (bounds.Width - padding.HorizontalThickness - MeasureColumnSpacing(spacing, columnCount)) / columnCount;

        var top = bounds.Top + padding.Top;
        var left = bounds.Left + padding.Left;
        var height = 0.0;

        // Columns start at the padded top edge, so these heights are absolute y positions rather
        // than lengths.
        var columnHeights = Enumerable.Repeat(top, columnCount).ToArray();
        // Column x positions step by width plus spacing: left 10, width 120 and spacing 10 give
        // 10, 140 and 270.
        var columnX = Enumerable.Repeat(left, columnCount).Select((val, idx) => val + (idx * (columnWidth + spacing))).ToArray();
        var currentColumnIndex = 0;

        for (var i = 0; i < _masonry.Count; i++)
        {
            var child = _masonry[i];
            if (child.Visibility == Visibility.Collapsed)
                continue;

            // Height is taken from DesiredSize as left by Measure; children are not measured again
            // here.
            var destination = new Rect(columnX[currentColumnIndex], columnHeights[currentColumnIndex],
                columnWidth, child.DesiredSize.Height);
            child.Arrange(destination);
            columnHeights[currentColumnIndex] += destination.Height + spacing;
            height = Math.Max(height, columnHeights[currentColumnIndex]);
            currentColumnIndex = GetNextColumnIndex(columnHeights);
        }

        // Remove spacing after the last item
        height -= spacing;

        // Account for `Fill`
        var arrangedSize = new Size(bounds.Width - padding.HorizontalThickness, height);
        // AdjustForFill expands the result to the bounds on any axis where the layout's alignment
        // is Fill.
        return arrangedSize.AdjustForFill(bounds, _masonry);
    }

    /// <summary>
    /// Gaps between n columns: 3 columns with spacing 10 give 20, and 0 or 1 column gives 0.
    /// </summary>
    protected static double MeasureColumnSpacing(double spacing, int columnCount) =>
        // If only one column is displayed there are no spacing to account for
        columnCount <= 1
            ? 0
            : (columnCount - 1) * spacing;

    /// <summary>
    ///     Get the next shortest column's index.
    /// </summary>
    /// <returns></returns>
    protected static int GetNextColumnIndex(double[] columnHeights)
    {
        // Only a strictly shorter column replaces the current pick, so ties keep the earlier
        // index: heights [30, 20, 20] return 1.
        var index = 0;
        var shortest = columnHeights[index];

        for (var i = 1; i < columnHeights.Length; i++)
        {
            if (columnHeights[i] >= shortest) continue;
            index = i;
            shortest = columnHeights[i];
        }

        return index;
    }
}
