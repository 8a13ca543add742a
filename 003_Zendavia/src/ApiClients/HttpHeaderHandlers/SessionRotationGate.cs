namespace Zendavia.ApiClients.HttpHeaderHandlers;

/// <summary>
/// Single-flight gate for session rotation. Concurrent callers that observed the same session
/// generation share one rotation call rather than each firing their own. The caller passes the
/// generation it observed; the first caller through the mutex rotates and bumps the generation,
/// the rest see that the generation has already moved past what they observed and return
/// without rotating again.
/// </summary>
public sealed class SessionRotationGate
{
    /// <summary>
    /// A single-slot semaphore so rotations run one at a time across awaits, which lock cannot do.
    /// </summary>
    private readonly SemaphoreSlim _mutex = new(1, 1);
    private int _generation;

    public int Generation => Volatile.Read(ref _generation);

    public async Task<bool> RotateAsync(int observedGeneration, Func<Task<bool>> rotate, CancellationToken cancellation = default)
    {
        await _mutex.WaitAsync(cancellation);
        try
        {
            // Another caller already rotated after this one looked; report success and skip a
            // second rotation.
            if (_generation != observedGeneration)
            {
                return true;
            }

            var ok = await rotate();
            // A failed rotation leaves the generation unchanged, so the next waiter retries the
            // rotation.
            if (!ok)
            {
                return false;
            }

            Interlocked.Increment(ref _generation);
            return true;
        }
        finally
        {
            _mutex.Release();
        }
    }
}
