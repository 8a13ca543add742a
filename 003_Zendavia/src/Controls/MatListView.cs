namespace Zendavia.Controls;

/// <summary>
/// List of ViewCell rows that reports each selection through SelectionChanged.
/// </summary>
public class MatListView : ListView
{
    public event EventHandler<SelectedItemChangedEventArgs>? SelectionChanged;

    public MatListView()
    {
        ItemSelected += (_, e) => SelectionChanged?.Invoke(this, e);
    }
}
