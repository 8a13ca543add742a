/*
 * Runs async work one caller at a time per key, while callers using different keys proceed
 * independently. A gate-protected dictionary maps each key to a one-slot semaphore plus a count of
 * its holders and waiters. LockAsync raises the count before waiting, and disposing the returned
 * Releaser lowers it and releases the semaphore. When the count reaches zero the entry is removed,
 * so the dictionary only holds keys in current use.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zendavia.Shared.Utilities;

public sealed class KeyedAsyncLock<TKey>
{
    private readonly Dictionary<TKey, SharedSemaphore> _keyedLocks = new();
    private readonly Lock _gate = new();

    public async Task<IDisposable> LockAsync(TKey key, CancellationToken cancellationToken = default)
    {
        SharedSemaphore shared;

        using (_gate.EnterScope())
        {
            if (!_keyedLocks.TryGetValue(key, out shared!))
            {
                shared = _keyedLocks[key] = new SharedSemaphore();
            }

            // The count is raised under the gate before the wait, so another holder's Release
            // cannot remove this entry while this caller is about to wait on its semaphore.
            shared.Increment();
        }

        try
        {
            await shared.Semaphore.WaitAsync(cancellationToken).ConfigureAwait(false);
        }
        catch
        {
            // Undo reservation if we could not actually acquire the lock
            UndoReservation(key, shared);
            throw;
        }

        return new Releaser(this, key);
    }

    private void Release(TKey key)
    {
        SharedSemaphore shared;

        using (_gate.EnterScope())
        {
            shared = _keyedLocks[key];
            shared.Decrement();

            if (shared.RefCount == 0)
            {
                _keyedLocks.Remove(key);
            }
        }

        // If the count reached zero, no one else is waiting, so the entry is already gone before
        // this release without loss.
        shared.Semaphore.Release();
    }

    private void UndoReservation(TKey key, SharedSemaphore shared)
    {
        using (_gate.EnterScope())
        {
            shared.Decrement();
            if (shared.RefCount == 0)
            {
                _keyedLocks.Remove(key);
            }
        }
    }

    private sealed class SharedSemaphore
    {
        public SemaphoreSlim Semaphore { get; } = new(1, 1);
        public int RefCount { get; private set; }

        public void Increment() => RefCount++;
        public void Decrement() => RefCount--;
    }

    private sealed class Releaser : IDisposable
    {
        private KeyedAsyncLock<TKey>? _owner;
        private TKey? _key;
        private bool _disposed;

        public Releaser(KeyedAsyncLock<TKey> owner, TKey key)
        {
            _owner = owner;
            _key = key;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            _owner!.Release(_key!);
            _owner = null;
            _key = default;
        }
    }
}
