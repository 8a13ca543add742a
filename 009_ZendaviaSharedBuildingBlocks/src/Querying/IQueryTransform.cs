using System.Linq;

namespace Zendavia.Shared.BuildingBlocks.Querying;

/// <summary>
/// Interface for query transformations that can be applied to IQueryable collections.
/// </summary>
public interface IQueryTransform
{
	/// <summary>
	/// Applies the transformation to the provided query.
	/// Works on non-generic queryables so transforms can be composed without knowing the element
	/// type.
	/// </summary>
	/// <param name="query">The queryable to apply transformation to.</param>
	/// <returns>The transformed queryable.</returns>
	IQueryable Apply(IQueryable query);
}

/// <summary>
/// Generic interface for type-safe query transformations.
/// </summary>
/// <typeparam name="T">The element type of the queryable.</typeparam>
public interface IQueryTransform<T> : IQueryTransform
{
	/// <summary>
	/// Applies the transformation to the provided typed query.
	/// </summary>
	/// <param name="query">The typed queryable to apply transformation to.</param>
	/// <returns>The transformed typed queryable.</returns>
	public IQueryable<T> Apply(IQueryable<T> query);

	/// <summary>
	/// Lets holders of the non-generic interface apply a typed transform. A query of another
	/// element type throws InvalidCastException.
	/// </summary>
	IQueryable IQueryTransform.Apply(IQueryable query) => Apply((IQueryable<T>)query);
}

/// <summary>
/// A transform made of other transforms, applied in the order added.
/// </summary>
public interface IQueryTransformCollection<TTransform> : IQueryTransform where TTransform : IQueryTransform
{
    void Add(TTransform transform);
}

/// <summary>
/// A typed transform collection over queries of <typeparamref name="T"/>.
/// </summary>
public interface IQueryTransformCollection<T, TTransform> : IQueryTransformCollection<TTransform>, IQueryTransform<T> where TTransform : IQueryTransform<T>;
