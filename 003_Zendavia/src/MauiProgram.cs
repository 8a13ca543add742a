namespace Zendavia;

using Microsoft.Extensions.Logging;
using Velopack;

public static class MauiProgram
{
    private static void InitializeVelopack()
    {
        // Create a logger for Velopack
        var loggerFactory = LoggerFactory.Create(builder =>
        {
            builder.AddConsole();
        });
        var velopackLogger = loggerFactory.CreateLogger<VelopackApp>();

        // Runs Velopack's startup hooks, which can apply a pending update before the app
        // continues.
        VelopackApp.Build()
            .Run();
    }
}
