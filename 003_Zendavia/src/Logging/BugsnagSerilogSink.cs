/*
 * Serilog sink that forwards to Bugsnag only the log events that carry an exception, attaching the
 * rendered message and level as a serilog metadata section.
 */
using Bugsnag;
using Serilog.Core;
using Serilog.Events;

namespace Zendavia.Logging;

internal class BugsnagSerilogSink : ILogEventSink
{
    private readonly IClient _bugsnagClient;

    public BugsnagSerilogSink(IClient bugsnagClient)
    {
        _bugsnagClient = bugsnagClient;
    }

    public void Emit(LogEvent logEvent)
    {
        if (logEvent.Exception is null)
        {
            return;
        }

        // Only Fatal maps to Error, so Error-level events are reported as Warning.
        var severity = logEvent.Level == LogEventLevel.Fatal ? Severity.Error : Severity.Warning;

        _bugsnagClient.Notify(logEvent.Exception, severity, report =>
        {
            var message = logEvent.RenderMessage();
            report.Event.Metadata.TryAdd("serilog", new Dictionary<string, object>
            {
                ["message"] = message,
                ["level"] = logEvent.Level.ToString()
            });
        });
    }
}
