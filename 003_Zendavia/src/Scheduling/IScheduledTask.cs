/*
 * Scheduled task with a tick interval, a settable current tick and a cancellable execute method.
 */
namespace Zendavia.Scheduling;

public interface IScheduledTask
{
    int IntervalTicks { get; }

    int CurrentTick { get; set; }

    Task ExecuteAsync(CancellationToken token);
}
