namespace Zendavia.Shared.Domain.Abstractions;

/// <summary>
/// A tracked persistent object with a typed primary key that collects domain events.
/// </summary>
public abstract class AggregateRoot<TId> : TrackedEntity<TId> where TId : unmanaged
{
    #region members

    /// <summary>Every domain event raised so far, in the order raised.</summary>
    public IEnumerable<IDomainEvent> GetDomainEvents()
    {
        // This is an iterator, so it reads the live list lazily rather than a copy. Adding an
        // event while a caller is still enumerating makes List's enumerator throw
        // InvalidOperationException. The list is never cleared here, so events stay until the
        // object is gone.
        foreach (IDomainEvent domainEvent in _domainEvents)
        {
            yield return domainEvent;
        }
    }

    /// <summary>Records <paramref name="domainEvent"/> against this aggregate.</summary>
    protected void AddDomainEvent(IDomainEvent domainEvent)
    {
        // There is no null check and no duplicate check. The same event added twice is yielded
        // twice, in insertion order.
        _domainEvents.Add(domainEvent);
    }

    #endregion

    #region details

    /// <summary>
    /// Only the reference is readonly; the list keeps growing as events are added. It stays private
    /// so that AddDomainEvent is the only way to append.
    /// </summary>
    readonly List<IDomainEvent> _domainEvents = new();

    #endregion

    #region constructors and destructor

    /// <summary>
    /// The constructor is protected so only derived types can build an instance.
    /// </summary>
    protected AggregateRoot() { }

    #endregion
}
