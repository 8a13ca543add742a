using Zendavia.Shared.Domain.Enums;

namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// A tracked persistent object that is soft-deleted rather than removed.
/// </summary>
public abstract class SoftDeletableEntity : TrackedEntity, ISoftDeletable
{
    /// <summary>
    /// This starts as default(RecordStatus) until it is assigned. Inside this class, only
    /// SoftDelete changes it.
    /// </summary>
    public RecordStatus RecordStatus { get; protected internal set; }

    /// <summary>
    /// Marks the instance deleted rather than removing it.
    /// </summary>
    public void SoftDelete()
    {
        // Calling this again leaves the status at Deleted. It does not touch UpdatedAt or
        // RecordVersion and raises no domain event.
        RecordStatus = RecordStatus.Deleted;
    }

    #region constructors and destructor

    protected SoftDeletableEntity() { }

    #endregion
}
