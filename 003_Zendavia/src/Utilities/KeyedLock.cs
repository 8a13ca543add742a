using AsyncKeyedLock;

namespace Zendavia.Utilities;

/// <summary>
/// An async lock per key: callers holding different keys run together, callers of one key one at a
/// time. Disposing what <see cref="LockAsync"/> returns releases the key.
/// </summary>
public sealed class KeyedLock<TKey> where TKey : notnull
{
    private readonly AsyncKeyedLocker<TKey> _locker = new();

    public async Task<IDisposable> LockAsync(TKey key) => await _locker.LockAsync(key);
}
