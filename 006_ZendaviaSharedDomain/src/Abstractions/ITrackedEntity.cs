using NodaTime;



namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// A persistent object carrying the tracked storage columns.
/// </summary>
/// <remarks>
/// <para>
/// Three columns and no more: creation, last modification, and the concurrency token.
/// </para>
/// <para>
/// An <see cref="Entity{TId}"/>-only class does not implement this - it has no tracked state to declare.
/// </para>
/// </remarks>
public interface ITrackedEntity
{
    /// <summary>
    /// When the record was created.
    /// </summary>
    Instant CreatedAt { get; }

    /// <summary>
    /// When the record was last modified, if ever.
    /// </summary>
    Instant? UpdatedAt { get; }

    /// <summary>
    /// Database-generated concurrency token.
    /// </summary>
    uint RecordVersion { get; }
}
