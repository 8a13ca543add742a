using System.Linq;

namespace Zendavia.Shared.BuildingBlocks.Querying.Sorting;

/// <summary>
/// Provides dynamic sorting functionality for IQueryable.
/// </summary>
/// <typeparam name="T">The type of entity to be sorted.</typeparam>
/// <param name="propertyName">The name of the property to sort by.</param>
/// <param name="direction">The sort order: Asc (Ascending) or Desc (Descending).</param>
public sealed class DynamicSortTransform<T>(string propertyName, SortDirection direction = SortDirection.Asc) : ISortTransform<T>
{
	/// <summary>
	/// The lookup runs at construction, so an unknown property fails when the transform is created,
	/// not at Apply. The inner sorter is shared with every transform of the same type, property and
	/// direction.
	/// </summary>
	private readonly ISortTransform<T> _innerSorter = InnerSortTransformCache.Get<T>(propertyName, direction);

	/// <inheritdoc/>
	public IQueryable<T> Apply(IQueryable<T> query) => _innerSorter.Apply(query);

	/// <inheritdoc/>
	public IOrderedQueryable<T> ThenApply(IOrderedQueryable<T> query) => _innerSorter.ThenApply(query);
}
