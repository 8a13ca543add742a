/*
 * An observable list whose items each map to a string key through a supplied selector, used for
 * key comparison and for key-to-index lookup. Bulk methods edit the underlying List<T> directly
 * and then raise one set of notifications by hand: a single Add, Remove or Replace carrying the
 * affected items, or a Reset. At most one incremental data source is attached at a time. Attaching
 * or detaching informs that source through its internal interface and raises DataSourceChanged.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using CommunityToolkit.Maui.Core.Extensions;
using Zendavia.Utilities.Virtualization;

using Microsoft.UI.Xaml.Controls;

namespace Zendavia.Utilities.Observables;

[SuppressMessage("ReSharper", "InvalidXmlDocComment")]
public class ObservableKeyedList<T> : ObservableCollection<T>, IObservableKeyedList<T>
{
	public const int INDEX_NOT_FOUND = -1;

	public event EventHandler? CollectionReset;
	public event EventHandler? CountChanged;
	public event EventHandler<DataSourceChangedEventArgs>? DataSourceChanged;

	public ListKeySelector<T> KeySelector { get; }
	public IIncrementalDataSource<T>? DataSource { get; private set; }

	IIncrementalDataSource? IObservableKeyedList.DataSource => DataSource;

	#region Constructors

	public ObservableKeyedList(
		ListKeySelector<T> keySelector)
		: this(keySelector, Array.Empty<T>())
	{
	}

	public ObservableKeyedList(
		ListKeySelector<T> keySelector,
		IEnumerable<T> items)
		: base(items)
	{
		this.KeySelector = keySelector;
	}

	#endregion

	/// <summary>
	/// Passing the source already attached does nothing. The args are built before detaching so
	/// they still hold the outgoing source. The old source is told it was detached without a
	/// separate event, then one DataSourceChanged is raised. Only after that is the new source told
	/// it is attached.
	/// </summary>
	public void AttachDataSource(IIncrementalDataSource<T>? dataSource)
	{
		if (dataSource == DataSource)
		{
			return;
		}

		var args = new DataSourceChangedEventArgs(DataSource, dataSource);

		this.DetachDataSourceCore(false);

		DataSource = dataSource;

		DataSourceChanged?.Invoke(this, args);

		if (DataSource is IIncrementalDataSourceInternal<T> sourceInternal)
		{
			sourceInternal.OnAttachedToList(this);
		}
	}

	/// <summary>
	/// Unlike attaching, this clears DataSource and raises DataSourceChanged with a null new source
	/// before notifying the old one; with nothing attached it does nothing.
	/// </summary>
	public void DetachDataSource()
	{
		this.DetachDataSourceCore(true);
	}

	public string GetItemKey(T item)
	{
		return this.KeySelector(item);
	}

	string? IObservableKeyedList.GetItemKey(object item)
	{
		return this.GetItemKey((T)item);
	}

	public string? GetItemKeyByIndex(int index)
	{
		return index >= 0 && index < this.Items.Count
			? this.GetItemKey(this.Items[index])
			: null;
	}

	public bool ItemsHaveSameKey(T first, T second)
	{
		return GetItemKey(first) == GetItemKey(second);
	}

	bool IObservableKeyedList.ItemsHaveSameKey(object first, object second)
	{
		return ItemsHaveSameKey((T)first, (T)second);
	}

	/// <summary>
	/// Clears the items in the list and replaces them with the items in the
	/// specified collection.
	/// </summary>
	/// <param name="collection">The new items to replace the old items.</param>
	public void SetItems(IEnumerable<T>? collection)
	{
		// A null or empty input goes through the base Clear, which raises its own Reset.
		if (collection == null || !collection.Any())
		{
			this.Clear();
			return;
		}

		// Rejects changes made from inside a CollectionChanged handler, as the base collection's
		// own methods do, because Items is edited directly below.
		this.CheckReentrancy();

		this.Items.Clear();
		this.Items.AddRange(collection);

		// The direct edit bypasses base notifications, so Count, the indexer and a Reset are
		// raised by hand; Count is raised even if the length is unchanged.
		this.OnCountPropertyChanged();
		this.OnIndexerPropertyChanged();
		this.OnCollectionReset();
	}

	public List<T> GetRange(int index, int count)
	{
		return this.Items.GetRange(index, count);
	}

	public void AddRange(IEnumerable<T> collection)
	{
		this.CheckReentrancy();

		// Captured before adding, so the Add event points at the first new item: appending 2 items
		// to a 3-item list reports them at index 3.
		int startIndex = this.Count;

		this.Items.AddRange(collection);

		this.OnCountPropertyChanged();
		this.OnIndexerPropertyChanged();
		this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction.Add,
			collection.ToList(),
			startIndex));
	}

	public void InsertRange(int index, IEnumerable<T> collection)
	{
		this.CheckReentrancy();

		this.Items.InsertRange(index, collection);

		this.OnCountPropertyChanged();
		this.OnIndexerPropertyChanged();
		this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction.Add, 
			collection.ToList(),
			index));
	}

	public void RemoveRange(int index, int count)
	{
		this.CheckReentrancy();

		// Copied before removal so the Remove event can carry the removed items.
		var updatedItems = this.GetRange(index, count);

		this.Items.RemoveRange(index, count);

		this.OnCountPropertyChanged();
		this.OnIndexerPropertyChanged();
		this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction.Remove,
			updatedItems,
			index));
	}

	public void ReplaceRange(int index, int count, IEnumerable<T> collection)
	{
		this.CheckReentrancy();

		// Equal counts give one Replace event; otherwise the work is split into a replace plus an
		// insert or a remove.
		var newCount = collection.Count();

		if (count != newCount)
		{
			this.ReplaceRangeWithDifferentCount(index, count, newCount, collection);
			return;
		}

		var oldItems = GetRange(index, count);

		this.Items.RemoveRange(index, count);
		this.Items.InsertRange(index, collection);

		this.OnCountPropertyChanged();
		this.OnIndexerPropertyChanged();
		this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction.Replace,
			collection.ToList(),
			oldItems,
			index));
	}

	public void RemoveAll(Predicate<T> predicate)
	{
		this.CheckReentrancy();

		this.Items.RemoveAll(predicate);

		this.OnCountPropertyChanged();
		this.OnIndexerPropertyChanged();
		this.OnCollectionReset();
	}

	public void Reverse()
	{
		this.CheckReentrancy();

		this.Items.Reverse();

		// No Count notification is raised, because reordering keeps the length.
		this.OnIndexerPropertyChanged();
		this.OnCollectionReset();
	}

	public void Sort()
	{
		this.CheckReentrancy();

		this.Items.Sort();

		this.OnIndexerPropertyChanged();
		this.OnCollectionReset();
	}

	public void Sort(IComparer<T> comparer)
	{
		this.CheckReentrancy();

		this.Items.Sort(comparer);

		this.OnIndexerPropertyChanged();
		this.OnCollectionReset();
	}

	public void Sort(Comparison<T> comparison)
	{
		this.CheckReentrancy();

		this.Items.Sort(comparison);

		this.OnIndexerPropertyChanged();
		this.OnCollectionReset();
	}

	/// <summary>
	/// Every Reset reaching this override, including those from Clear and the bulk methods, raises
	/// CollectionReset after the base listeners have run.
	/// </summary>
	protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
	{
		base.OnCollectionChanged(e);
		
		if (e.Action == NotifyCollectionChangedAction.Reset)
		{
			this.CollectionReset?.Invoke(this, EventArgs.Empty);
		}
	}

	protected override void OnPropertyChanged(PropertyChangedEventArgs e)
	{
		base.OnPropertyChanged(e);
		
		if (e.PropertyName == nameof(Count))
		{
			this.CountChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Hides the base Items with a List&lt;T&gt; view so that bulk List methods can be used. The
	/// cast holds because both constructors reach the base constructor that copies items into a
	/// List&lt;T&gt;.
	/// </summary>
	protected new List<T> Items => (List<T>)base.Items;

	private void DetachDataSourceCore(bool setNull)
	{
		var originalSource = this.DataSource;

		if (originalSource is null)
		{
			return;
		}

		if (setNull)
		{
			this.DataSource = null;
			this.DataSourceChanged?.Invoke(this, new DataSourceChangedEventArgs(originalSource, null));
		}

		if (originalSource is IIncrementalDataSourceInternal<T> sourceInternal)
		{
			sourceInternal.OnDetachedFromList();
		}
	}

	#region Implementations

	/// <summary>
	/// Growing: replacing 2 items at index 2 with 5 new items replaces positions 2 and 3 with the
	/// first two, then inserts the other three at index 4. Shrinking: replacing 4 items at index 2
	/// with 1 new item removes the 3 items from index 3, then replaces position 2. Each step raises
	/// its own notifications.
	/// </summary>
	private void ReplaceRangeWithDifferentCount(int index, int count, int newCount, IEnumerable<T> collection)
	{
		if (newCount > count)
		{
			var replacement = collection.ToList();
			this.ReplaceRange(index, count, replacement.Take(count));
			this.InsertRange(index + count, replacement.Skip(count));
			return;
		}

		if (newCount < count)
		{
			this.RemoveRange(index + newCount, count - newCount);
			this.ReplaceRange(index, newCount, collection);
			return;
		}
	}

	private void OnCountPropertyChanged() => this.OnPropertyChanged(Notifications.CountPropertyChanged);
	private void OnIndexerPropertyChanged() => this.OnPropertyChanged(Notifications.IndexerPropertyChanged);
	private void OnCollectionReset() => this.OnCollectionChanged(Notifications.ResetCollectionChanged);

	/// <summary>
	/// Shared event args reused for every notification; "Item[]" is the property name that signals
	/// the indexer changed.
	/// </summary>
	private static class Notifications
	{
		public static readonly PropertyChangedEventArgs CountPropertyChanged = new PropertyChangedEventArgs("Count");
		public static readonly PropertyChangedEventArgs IndexerPropertyChanged = new PropertyChangedEventArgs("Item[]");
		public static readonly NotifyCollectionChangedEventArgs ResetCollectionChanged = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
	}
	
	#endregion

	#region IKeyIndexMapping implementation

	/// <summary>
	/// Scans forward from the index last given to KeyFromIndex, then backward from it, so keys near
	/// recent lookups are found fast. With the hint at 10 in a 50-item list and the key at 4,
	/// positions 10 to 49 are scanned, then 10 down to 4. With the hint at -1, the forward pass
	/// covers the whole list and the backward pass is skipped. A hint past the end makes the
	/// backward pass cover everything.
	/// </summary>
	public int IndexFromKey(string key)
	{
		for (int i = Math.Max(_lastRequestedIndex, 0); i < this.Count; i++)
		{
			if (this.KeySelector(this[i]) == key)
				return i;
		}

		for (int i = Math.Min(_lastRequestedIndex, this.Count - 1); i >= 0; i--)
		{
			if (this.KeySelector(this[i]) == key)
				return i;
		}

		return INDEX_NOT_FOUND;
	}

	/// <summary>
	/// The hint is stored only after the indexer succeeds, so an out-of-range index throws and the
	/// previous hint is kept.
	/// </summary>
	public string? KeyFromIndex(int index)
	{
		var itemKey = this.KeySelector(this[index]);
		_lastRequestedIndex = index;
		return itemKey;
	}

	#endregion

	private int _lastRequestedIndex = INDEX_NOT_FOUND;
}
