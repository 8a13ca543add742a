namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// Adds a typed primary key to a <see cref="TrackedEntity"/>.
/// </summary>
public abstract class TrackedEntity<TId> : TrackedEntity, IHasId<TId> where TId : unmanaged
{
    /// <summary>
    /// The unmanaged constraint limits keys to value types such as int, long or Guid, so Id can
    /// never be null. Until it is assigned, it is default(TId).
    /// </summary>
    public TId Id { get; protected internal set; }

    #region constructors and destructor

    /// <summary>
    /// The constructor is protected so only derived types can build an instance.
    /// </summary>
    protected TrackedEntity() { }

    #endregion
}
