/*
 * Runs registered tasks off one periodic timer. The constructor starts a background loop; on each
 * tick it advances every task's counter and starts any task that has reached its interval. Tasks
 * run fire-and-forget through ExecuteTaskSafeAsync, which leaves start and finish breadcrumbs and
 * logs failures. A slow or failing task therefore neither delays the loop nor stops it.
 */
using Microsoft.Extensions.Logging;
using Zendavia.Logging;

namespace Zendavia.Scheduling;

public class TickScheduler
{
    private readonly PeriodicTimer _timer;
    private readonly List<IScheduledTask> _tasks = new();
    private readonly CancellationTokenSource _cts = new();
    private readonly ILogger<TickScheduler> _logger;
    private readonly IExceptionReporter _exceptionReporter;

    public TickScheduler(TimeSpan tickInterval, ILogger<TickScheduler> logger, IExceptionReporter exceptionReporter)
    {
        _logger = logger;
        _exceptionReporter = exceptionReporter;
        _timer = new PeriodicTimer(tickInterval);
        // The loop starts as soon as the scheduler is built, so tasks registered later join on the
        // next tick.
        _ = RunAsync(_cts.Token);
    }

    public void RegisterTask(IScheduledTask task)
    {
        _tasks.Add(task);
    }

    private async Task RunAsync(CancellationToken token)
    {
        try
        {
            while (await _timer.WaitForNextTickAsync(token))
            {
                foreach (var task in _tasks)
                {
                    task.CurrentTick++;
                    // Worked example with IntervalTicks 60: the counter goes 1 to 60, and at 60 it
                    // resets to 0 and the task starts. The task thus runs on ticks 60, 120 and so
                    // on. An interval of 0 or 1 runs the task on every tick.
                    if (task.CurrentTick >= task.IntervalTicks)
                    {
                        task.CurrentTick = 0;
                        // This is not awaited, so a run that lasts longer than its interval can
                        // overlap the next run of the same task.
                        _ = ExecuteTaskSafeAsync(task, token);
                    }
                }
            }
        }
        catch (OperationCanceledException) { }
        catch (Exception ex)
        {
            // Reaching this ends the loop for good, and no task is scheduled again after it.
            _logger.LogError(ex, "TickScheduler run loop failed unexpectedly");
        }
    }

    private async Task ExecuteTaskSafeAsync(IScheduledTask task, CancellationToken token)
    {
        try
        {
            _exceptionReporter.LeaveBreadcrumb(
                "Scheduled task started",
                new Dictionary<string, string> { ["taskType"] = task.GetType().Name });

            // The completed breadcrumb is left only when the task finishes without throwing.
            await task.ExecuteAsync(token);

            _exceptionReporter.LeaveBreadcrumb(
                "Scheduled task completed",
                new Dictionary<string, string> { ["taskType"] = task.GetType().Name });
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Scheduled task {TaskType} failed", task.GetType().Name);
        }
    }
}
