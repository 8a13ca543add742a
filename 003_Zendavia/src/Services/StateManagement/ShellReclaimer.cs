namespace Zendavia.Services.StateManagement;

/// <summary>
/// Bounded retries that give a retired shell graph time to finish disposal before GC is called.
/// </summary>
public static class ShellReclaimer
{
    public static Task CollectUntilGoneAsync(object shell, int maxRounds, TimeSpan interval)
        => CollectUntilGoneAsync(new WeakReference(shell, true), maxRounds, interval);

    /// <summary>
    /// Tracks resurrection so the shell counts as alive until finalizers have also released it.
    /// </summary>
    private static async Task CollectUntilGoneAsync(WeakReference shell, int maxRounds, TimeSpan interval)
    {
        var round = 0;
        // Stops as soon as the shell is collected or the round limit is reached; it never throws
        // if the shell survives.
        while (round < maxRounds && shell.IsAlive)
        {
            // Waiting before each collection lets the retired shell finish tearing down first.
            await Task.Delay(interval).ConfigureAwait(false);
            GC.Collect();
            GC.WaitForPendingFinalizers();

            round++;
        }
    }
}
