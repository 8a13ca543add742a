/*
 * Builds sort transforms for property names given at run time and caches them, so each entity
 * type, property and direction is reflected over and compiled into a transform once. Each
 * transform is a StaticSortTransform keyed on the property's own type.
 */
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Reflection;

using Zendavia.Shared.BuildingBlocks.Querying.Sorting;

internal static class InnerSortTransformCache
{
	private static readonly ConcurrentDictionary<(Type EntityType, string PropertyName, SortDirection Direction), ISortTransform> _cache = [];

	private const BindingFlags _bindingFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

	public static ISortTransform<T> Get<T>(string propertyName, SortDirection direction)
	{
		PropertyInfo propertyInfo = typeof(T).GetProperty(propertyName, _bindingFlags) ?? throw new ArgumentException($"Property '{propertyName}' not found on {typeof(T).Name}");
		// The key uses the resolved propertyInfo.Name rather than the caller's spelling, so "name"
		// and "Name" share one cached entry.
		return (ISortTransform<T>)_cache.GetOrAdd((typeof(T), propertyInfo.Name, direction), _ => CreateCacheableSorter<T>(propertyInfo, direction));
	}

	private static ISortTransform<T> CreateCacheableSorter<T>(PropertyInfo propertyInfo, SortDirection direction)
	{
		ParameterExpression parameter = Expression.Parameter(typeof(T), "entity");
		LambdaExpression lambda = Expression.Lambda(Expression.Property(parameter, propertyInfo), parameter);
		// Activator is required here because the key type argument is known only at run time.
		return (ISortTransform<T>)Activator.CreateInstance(typeof(StaticSortTransform<,>).MakeGenericType(typeof(T), propertyInfo.PropertyType), lambda, direction)!;
	}
}
