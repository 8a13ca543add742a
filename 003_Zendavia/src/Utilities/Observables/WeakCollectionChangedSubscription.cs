#nullable enable

using System;
using System.Collections.Specialized;

namespace Zendavia.Utilities.Observables;

/// <summary>
/// Represents a weak subscription to <see cref="NotifyCollectionChangedEventHandler"/> that does NOT leak.
/// Dispose this object to unsubscribe from events. If the target object is garbage collected,
/// then the handler is also removed.
/// </summary>
public sealed class WeakCollectionChangedSubscription<TTarget> : IDisposable
where TTarget : class
{
    /// <summary>
    /// The source holds a strong reference to this subscription but only a weak one to the target,
    /// so the target can still be collected.
    /// </summary>
    private readonly INotifyCollectionChanged _source;
    private readonly WeakReference<TTarget> _target;
    private readonly Action<TTarget, object?, NotifyCollectionChangedEventArgs> _handler;

    public WeakCollectionChangedSubscription(INotifyCollectionChanged source, TTarget target, Action<TTarget, object?, NotifyCollectionChangedEventArgs> handler)
    {
        _source = source;
        _target = new WeakReference<TTarget>(target);
        _handler = handler;
        _source.CollectionChanged += OnCollectionChanged;
    }

    public void Dispose() => _source.CollectionChanged -= OnCollectionChanged;

    /// <summary>
    /// Once the target is collected, the next event unsubscribes; until some event is raised the
    /// subscription itself stays referenced.
    /// </summary>
    private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (_target.TryGetTarget(out var target))
            _handler.Invoke(target, sender, e);
        else
            Dispose();
    }
}
