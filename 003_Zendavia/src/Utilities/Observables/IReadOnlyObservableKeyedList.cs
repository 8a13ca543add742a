using System.Collections.Generic;

namespace Zendavia.Utilities.Observables;

/// <summary>
/// Returns the unique key of an item.
/// </summary>
public delegate string ListKeySelector<T>(T data);

/// <summary>
/// Read-only keyed list; the generic DataSource hides the non-generic one.
/// </summary>
public interface IReadOnlyObservableKeyedList<T> : IObservableKeyedList, IReadOnlyList<T>
{
    /// <summary>
    /// Gets the key selector function that extracts the unique key from an item.
    /// </summary>
    ListKeySelector<T> KeySelector { get; }

    /// <summary>
    /// Gets the incremental data source attached to this list, if any.
    /// </summary>
    new Virtualization.IIncrementalDataSource<T>? DataSource { get; }

    string GetItemKey(T item);
    bool ItemsHaveSameKey(T first, T second);
    /// <summary>
    /// Returns a new List holding a copy of the range.
    /// </summary>
    List<T> GetRange(int index, int count);
}
