/*
 * Turns a GridViewPure column list into a CollectionView table. ApplyView builds a bold header
 * Grid and an ItemTemplate whose rows are Grids with the same column widths and one cell per
 * column. It reruns whenever View is replaced or its Columns collection changes, so the header and
 * the rows stay in step.
 */
namespace Zendavia.Controls.Core;

/// <summary>
/// List shown as a table: View names the columns, the header row holds their titles and every
/// item becomes one row with a cell per column.
/// </summary>
public class CoreListView : CollectionView
{
    /// <summary>
    /// Moves the CollectionChanged handler from the old view to the new one, so a replaced layout
    /// no longer rebuilds this list, then rebuilds at once.
    /// </summary>
    public static readonly BindableProperty ViewProperty =
        BindableProperty.Create(nameof(View), typeof(GridViewPure), typeof(CoreListView), null, BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var list = (CoreListView)bindable;
                if (oldValue is GridViewPure oldView)
                    oldView.Columns.CollectionChanged -= list.OnColumnsChanged;
                if (newValue is GridViewPure newView)
                    newView.Columns.CollectionChanged += list.OnColumnsChanged;
                list.ApplyView();
            });

    public GridViewPure? View
    {
        get => (GridViewPure?)GetValue(ViewProperty);
        set => SetValue(ViewProperty, value);
    }

    private void OnColumnsChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => ApplyView();

    /// <summary>
    /// Rebuilds the header row and the row template from the current columns.
    /// </summary>
    private void ApplyView()
    {
        // The template captures this snapshot, so column edits reach the rows only through the
        // next ApplyView. With no View, both the header and the rows are empty Grids.
        var columns = View?.Columns.ToList() ?? [];

        var header = CreateRow(columns);
        for (var i = 0; i < columns.Count; i++)
        {
            var title = new Label { Text = columns[i].Header, FontAttributes = FontAttributes.Bold };
            header.Add(title, i);
        }
        Header = header;

        ItemTemplate = new DataTemplate(() =>
        {
            var row = CreateRow(columns);
            for (var i = 0; i < columns.Count; i++)
            {
                var column = columns[i];
                Microsoft.Maui.Controls.View cell;
                // A column's own template wins. Otherwise the cell is a Label bound to the
                // FieldGetter path, and it is left unbound when that path is null.
                if (column.CellTemplates?.CreateContent() is Microsoft.Maui.Controls.View templated)
                {
                    cell = templated;
                }
                else
                {
                    var label = new Label();
                    if (column.FieldGetter is { } field)
                        label.SetBinding(Label.TextProperty, field);
                    cell = label;
                }
                row.Add(cell, i);
            }
            return row;
        });
    }

    private static Grid CreateRow(IReadOnlyList<GridViewColumnPure> columns)
    {
        var row = new Grid();
        foreach (var column in columns)
            row.ColumnDefinitions.Add(new ColumnDefinition(column.Width >= 0 ? new GridLength(column.Width) : GridLength.Star));
        return row;
    }
}
