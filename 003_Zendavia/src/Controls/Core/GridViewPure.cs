using System.Collections.ObjectModel;

namespace Zendavia.Controls.Core;

/// <summary>
/// Column layout for a <see cref="CoreListView"/>.
/// </summary>
[ContentProperty(nameof(Columns))]
public class GridViewPure
{
    public ObservableCollection<GridViewColumnPure> Columns { get; } = [];
}
