namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// Untracked persistent object: a row that is never soft-deleted, but carries a typed primary key.
/// </summary>
public abstract class Entity<TId> : Entity, IHasId<TId> where TId : unmanaged
{
    /// <summary>
    /// The unmanaged constraint keeps the key a non-null value type. Until it is assigned, it is
    /// default(TId).
    /// </summary>
    public TId Id { get; protected internal set; }

    #region constructors and destructor

    /// <summary>
    /// The constructor is protected so only derived types can build an instance.
    /// </summary>
    protected Entity() { }

    #endregion
}
