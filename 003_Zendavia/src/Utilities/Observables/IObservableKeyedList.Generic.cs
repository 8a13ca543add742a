/*
 * The typed, mutable side of the keyed observable list. It joins the untyped view and the
 * read-only typed view with IList<T>. It adds bulk replace, add, insert, remove and replace-range
 * edits. It can also attach an incremental data source that feeds the list, or detach it.
 */
using System.Collections.Generic;

namespace Zendavia.Utilities.Observables;

public interface IObservableKeyedList<T> : IObservableKeyedList, IReadOnlyObservableKeyedList<T>, IList<T>
{
	void AttachDataSource(Virtualization.IIncrementalDataSource<T> dataSource);
	void DetachDataSource();
	void SetItems(IEnumerable<T> collection);
	void AddRange(IEnumerable<T> collection);
	void InsertRange(int index, IEnumerable<T> collection);
	void RemoveRange(int index, int count);
	void ReplaceRange(int index, int count, IEnumerable<T> collection);
}
