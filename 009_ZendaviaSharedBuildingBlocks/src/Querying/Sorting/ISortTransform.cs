using System.Linq;

namespace Zendavia.Shared.BuildingBlocks.Querying.Sorting;

/// <summary>
/// Interface for sorting transformations that can be applied to singular IQueryable collections.
/// </summary>
public interface ISortTransform : IQueryTransform
{
	/// <summary>
	/// Applies the sorting transformation to an existing IOrderedQueryable.
	/// This allows chaining multiple sort operations together.
	/// Adds a secondary ordering after an earlier sort, where Apply starts a new one.
	/// </summary>
	/// <param name="query">The ordered queryable to apply sorting to.</param>
	/// <returns>The sorted queryable with additional sort criteria applied.</returns>
	public IOrderedQueryable ThenApply(IOrderedQueryable query);
}

/// <summary>
/// Generic interface for type-safe sorting transformations.
/// </summary>
/// <typeparam name="T">The element type of the queryable to be sorted.</typeparam>
public interface ISortTransform<T> : ISortTransform, IQueryTransform<T>
{
	/// <summary>
	/// Applies the sorting transformation to an existing typed IOrderedQueryable.
	/// This allows chaining multiple sort operations together in a type-safe manner.
	/// </summary>
	/// <param name="query">The typed ordered queryable to apply sorting to.</param>
	/// <returns>The sorted typed queryable with additional sort criteria applied.</returns>
	public IOrderedQueryable<T> ThenApply(IOrderedQueryable<T> query);

	/// <summary>
	/// Bridges the non-generic call to the typed one. An ordered query of another element type
	/// throws InvalidCastException.
	/// </summary>
	IOrderedQueryable ISortTransform.ThenApply(IOrderedQueryable query) => ThenApply((IOrderedQueryable<T>)query);
}
