namespace Zendavia.Shared.BuildingBlocks.Querying;

public interface IQueryTransform
{
    /// <summary>
    /// Works on non-generic queryables so transforms can be composed without knowing the element
    /// type.
    /// </summary>
    IQueryable Apply(IQueryable query);
}

public interface IQueryTransformCollection<TTransform> : IQueryTransform where TTransform : IQueryTransform
{
    void Add(TTransform transform);
}
