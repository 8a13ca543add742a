/*
 * Layered contracts for a paging data source. The untyped one exposes loading state, page size, a
 * load command, and calls to load the next page or reset. The typed one adds the keyed list that
 * the source feeds.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Zendavia.Utilities.Observables;
using Microsoft.Maui.Controls;

namespace Zendavia.Utilities.Virtualization;

public interface IIncrementalDataSource : INotifyPropertyChanged
{
    bool IsLoading { get; }
    bool AllItemsLoaded { get; }
    bool CanLoadNextPage { get; }
    int PageSize { get; }
    Command LoadNextPageCommand { get; }

    void LoadNextPage();
    void Reset();
}

public interface IIncrementalDataSource<T> : IIncrementalDataSource
{
    IReadOnlyObservableKeyedList<T>? Items { get; }

    /// <summary>
    /// MemberNotNullWhen tells nullable analysis that Items is non-null whenever IsAttached returns
    /// true, so callers can skip a null check after testing it.
    /// </summary>
    [MemberNotNullWhen(true, nameof(Items))]
    bool IsAttached { get; }
}

/// <summary>
/// EditorBrowsable Never hides this interface from IntelliSense; it carries the callbacks a list
/// makes when it attaches or detaches the source.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public interface IIncrementalDataSourceInternal<T> : IIncrementalDataSource<T>
{
    void OnAttachedToList(IObservableKeyedList<T> attachedList);
    void OnDetachedFromList();
}
