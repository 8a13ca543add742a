using Zendavia.Shared.Domain.Enums;

namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// A persistent object that is soft-deleted rather than removed.
/// </summary>
public interface ISoftDeletable
{
    /// <summary>
    /// The current lifecycle state.
    /// </summary>
    RecordStatus RecordStatus { get; }

    /// <summary>
    /// Marks the instance deleted rather than removing it.
    /// </summary>
    void SoftDelete();
}
