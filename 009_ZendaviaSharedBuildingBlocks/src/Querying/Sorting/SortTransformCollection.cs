using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Zendavia.Shared.BuildingBlocks.Querying.Sorting;

/// <summary>
/// Container for applying multiple transformations in sequence.
/// </summary>
public sealed class SortTransformCollection<T> : ISortTransform<T>, IQueryTransformCollection<T, ISortTransform<T>>, IQueryTransformCollection<ISortTransform<T>>
{
	/// <summary>
	/// List order is key priority: the first provider is the primary sort and later ones break
	/// ties.
	/// </summary>
	private readonly List<ISortTransform<T>> _providers = [];

	/// <summary>
	/// Clones the current SortTransformCollection instance.
	/// </summary>
	public SortTransformCollection<T> Clone()
	{
		var clone = new SortTransformCollection<T>();
		// Shallow copy: the providers are shared, but adding to the clone leaves this list
		// unchanged.
		clone._providers.AddRange(_providers);
		return clone;
	}

	/// <summary>
	/// Adds dynamic ordering by property name to the collection.
	/// </summary>
	/// <param name="propertyName">The name of the property to sort by.</param>
	/// <param name="direction">The sort order: Asc (Ascending) or Desc (Descending).</param>
	/// <returns>The collection instance for method chaining.</returns>
	public SortTransformCollection<T> AddDynamic(string propertyName, SortDirection direction = SortDirection.Asc)
	{
		_providers.Add(new DynamicSortTransform<T>(propertyName, direction));
		return this;
	}

	/// <summary>
	/// Adds static, lambda-based (type-safe) ordering to the collection.
	/// </summary>
	/// <typeparam name="TKey">The type of key used to order the collection.</typeparam>
	/// <param name="keySelector">The key selector delegate for sorting.</param>
	/// <param name="direction">The sort order: Asc (Ascending) or Desc (Descending).</param>
	/// <returns>The collection instance for method chaining.</returns>
	public SortTransformCollection<T> AddStatic<TKey>(Expression<Func<T, TKey>> keySelector, SortDirection direction = SortDirection.Asc)
	{
		_providers.Add(new StaticSortTransform<T, TKey>(keySelector, direction));
		return this;
	}

	/// <summary>
	/// Adds a custom sort provider to the collection.
	/// </summary>
	/// <param name="provider">The sorting transform to add.</param>
	public void Add(ISortTransform<T> provider) => _providers.Add(provider);

	/// <inheritdoc/>
	public IQueryable<T> Apply(IQueryable<T> query)
	{
		// With no providers the query comes back unordered, so the result is not always an
		// IOrderedQueryable.
		if (_providers.Count == 0)
			return query;

		// The first provider starts the ordering. The cast throws if a custom provider's Apply
		// does not return an ordered query.
		IOrderedQueryable<T> result = (IOrderedQueryable<T>)_providers[0].Apply(query);

		for (int i = 1; i < _providers.Count; i++)
			result = _providers[i].ThenApply(result);

		return result;
	}

	/// <inheritdoc/>
	public IOrderedQueryable<T> ThenApply(IOrderedQueryable<T> query)
	{
		if (_providers.Count == 0)
			return query;

		// Unlike Apply, every provider here, the first included, appends after the ordering
		// already on the query.
		foreach (ISortTransform<T> provider in _providers)
			query = provider.ThenApply(query);

		return query;
	}
}
