/*
 * Runs a background loop that, once a minute, takes the analytics service from a new DI scope and
 * sends an event batch. A failed run is logged and the loop goes on until the host stops.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Zendavia.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Zendavia.Backgrounds;

public class MinuteWorker : BackgroundService {
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger<MinuteWorker> _logger;

    public MinuteWorker(IServiceProvider serviceProvider, ILogger<MinuteWorker> logger) {
        _serviceProvider = serviceProvider;
        _logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken token) {
        using var timer = new PeriodicTimer(TimeSpan.FromMinutes(1));

        // The first batch is sent one minute after start, not at once. Stopping the host cancels
        // the wait and ends the loop.
        while (await timer.WaitForNextTickAsync(token)) {
            try {
                // A new scope each tick means scoped services are disposed after every batch and
                // are not kept alive by this long-lived worker.
                using var scope = _serviceProvider.CreateScope();
                var client = scope.ServiceProvider.GetRequiredService<IAnalyticsService>();

                await client.SendEventBatch();
            }
            catch (Exception ex) {
                _logger.LogError(ex, "Error occurred executing minute cron job");
            }
        }
    }
}
