using System.Linq;
using System.Linq.Expressions;

namespace Zendavia.Shared.BuildingBlocks.Querying.Sorting;

/// <summary>
/// Provides static (type-safe) sorting functionality for singular IQueryable collections.
/// </summary>
/// <typeparam name="T">The type of entity to be sorted.</typeparam>
/// <typeparam name="TKey">The type of key used to order the collection.</typeparam>
/// <param name="keySelector">The key selector delegate for sorting.</param>
/// <param name="direction">The sort order: Asc (Ascending) or Desc (Descending).</param>
public sealed class StaticSortTransform<T, TKey>(Expression<Func<T, TKey>> keySelector, SortDirection direction = SortDirection.Asc) : ISortTransform<T>
{
	private readonly Expression<Func<T, TKey>> _keySelector = keySelector;
	/// <summary>
	/// Any direction other than Desc sorts ascending.
	/// </summary>
	private readonly bool _isDescending = direction == SortDirection.Desc;

	/// <inheritdoc/>
	public IQueryable<T> Apply(IQueryable<T> query) => _isDescending switch
	{
		false => query.OrderBy(_keySelector),
		true => query.OrderByDescending(_keySelector)
	};

	/// <inheritdoc/>
	public IOrderedQueryable<T> ThenApply(IOrderedQueryable<T> query) => _isDescending switch
	{
		false => query.ThenBy(_keySelector),
		true => query.ThenByDescending(_keySelector)
	};
}
