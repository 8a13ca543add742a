/*
 * Untyped base of the keyed observable list: a non-generic IList with change notifications that
 * implements WinUI's IKeyIndexMapping, so an item maps to a string key by item or index. Extra
 * events report resets, count changes and a swapped data source.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Zendavia.Utilities.Observables;

public interface IObservableKeyedList : IList, INotifyCollectionChanged, INotifyPropertyChanged, Microsoft.UI.Xaml.Controls.IKeyIndexMapping
{
    event EventHandler? CollectionReset;
    event EventHandler? CountChanged;
    event EventHandler<DataSourceChangedEventArgs>? DataSourceChanged;
    Virtualization.IIncrementalDataSource? DataSource { get; }
    string GetItemKey(object item);
    string GetItemKeyByIndex(int index);
    bool ItemsHaveSameKey(object first, object second);
}
