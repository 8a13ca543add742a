namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// Adds a typed primary key to a <see cref="SoftDeletableEntity"/>.
/// </summary>
public abstract class SoftDeletableEntity<TId> : SoftDeletableEntity, IHasId<TId> where TId : unmanaged
{
    /// <summary>
    /// This repeats the Id of TrackedEntity&lt;TId&gt; because C# has single inheritance: this type
    /// derives from SoftDeletableEntity, not from the typed tracked base.
    /// </summary>
    public TId Id { get; protected internal set; }

    #region constructors and destructor

    /// <summary>
    /// The constructor is protected so only derived types can build an instance.
    /// </summary>
    protected SoftDeletableEntity() { }

    #endregion
}
