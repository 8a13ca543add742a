//-:cnd:noEmit
using NodaTime;

namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// Adds tracked storage columns to a <see cref="Entity"/>.
/// </summary>
public abstract class TrackedEntity : Entity, ITrackedEntity
{
    /// <summary>
    /// The setter is protected internal, so derived types and code in this assembly can stamp the
    /// value, while ITrackedEntity gives other callers read-only access. Until it is assigned, it
    /// holds NodaTime's default Instant.
    /// </summary>
    public Instant CreatedAt { get; protected internal set; }
    /// <summary>
    /// Null means the record has never been modified since it was created.
    /// </summary>
    public Instant? UpdatedAt { get; protected internal set; }
    /// <summary>
    /// This is the concurrency token. Its CLR default is 0 until the value is loaded or assigned.
    /// </summary>
    public uint RecordVersion { get; protected internal set; }

    #region constructors and destructor

    /// <summary>
    /// The constructor is protected so only derived types can build an instance.
    /// </summary>
    protected TrackedEntity() { }

    #endregion
}
