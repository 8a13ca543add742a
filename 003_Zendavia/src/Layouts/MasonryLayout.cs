/*
 * Declares the bindable settings of a masonry grid. Columns defaults to 2. Spacing defaults to 0
 * and is the gap both between columns and between items stacked in a column. Changing either
 * invalidates measure so the layout reruns. Sizing and placement are handed to
 * MasonryLayoutManager.
 */
using Microsoft.Maui.Layouts;

namespace Zendavia.Layouts;

[ContentProperty(nameof(Children))]
public class MasonryLayout : Layout, IMasonryLayout
{
    public static readonly BindableProperty ColumnsProperty = BindableProperty.Create(
        nameof(Columns),
        typeof(int),
        typeof(MasonryLayout),
        defaultValue: 2,
        propertyChanged: (bindable, oldvalue, newvalue) =>
        {
            ((IView)bindable).InvalidateMeasure();
        });

    public static readonly BindableProperty SpacingProperty = BindableProperty.Create(
        nameof(Spacing),
        typeof(double),
        typeof(MasonryLayout),
        defaultValue: 0d,
        propertyChanged: (bindable, oldvalue, newvalue) =>
        {
            ((IView)bindable).InvalidateMeasure();
        });

    public int Columns
    {
        get => (int)GetValue(ColumnsProperty);
        set => SetValue(ColumnsProperty, value);
    }

    public double Spacing
    {
        get => (double)GetValue(SpacingProperty);
        set => SetValue(SpacingProperty, value);
    }

    /// <inheritdoc />
    protected override ILayoutManager CreateLayoutManager() => new MasonryLayoutManager(this);
}
