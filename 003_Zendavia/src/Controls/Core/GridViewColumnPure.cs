namespace Zendavia.Controls.Core;

/// <summary>
/// One column of a <see cref="GridViewPure"/>: its header text, width, and either a cell template
/// or the name of the item property (FieldGetter) whose value the cell shows.
/// </summary>
public class GridViewColumnPure
{
    public string? FieldGetter { get; set; }

    public string? Header { get; set; }

    public double Width { get; set; } = -1;

    public DataTemplate? CellTemplates { get; set; }
}
