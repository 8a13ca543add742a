namespace LormeDor.Domain.Models.Abstractions;

/// <summary>
/// Base for local database entities, keyed by a Guid.
/// </summary>
public abstract class EntityBase
{
	public Guid Id { get; set; }
}
