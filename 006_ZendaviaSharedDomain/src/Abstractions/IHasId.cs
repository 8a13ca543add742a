namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// A persistent object carrying a typed primary key.
/// </summary>
/// <remarks>
/// <para>
/// Read access only, deliberately: every base class declares <c>Id { get; protected internal set; }</c>, and the getter is the whole point of the interface.
/// </para>
/// </remarks>
public interface IHasId<TId> where TId : unmanaged
{
    /// <summary>
    /// The interface is get-only, so code holding an IHasId&lt;TId&gt; cannot reassign the key.
    /// Only the implementing base classes and this assembly can set it.
    /// </summary>
    TId Id { get; }
}
