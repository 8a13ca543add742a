namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// Something that happened to an aggregate, recorded by AddDomainEvent.
/// </summary>
public interface IDomainEvent;
