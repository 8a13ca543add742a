/*
 * Serilog enricher that copies the ambient Activity's trace and span ids onto each log event as
 * hex strings, replacing any TraceId or SpanId already present.
 */
using System.Diagnostics;
using Serilog.Core;
using Serilog.Events;

namespace Zendavia.Logging.Enrichers;

internal class ActivityEnricher : ILogEventEnricher
{
    public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
    {
        var activity = Activity.Current;
        
        // Events logged outside any Activity get no trace properties.
        if (activity is null)
        {
            return;
        }
        logEvent.AddOrUpdateProperty(
            propertyFactory.CreateProperty("TraceId", activity.TraceId.ToHexString()));
        logEvent.AddOrUpdateProperty(
            propertyFactory.CreateProperty("SpanId", activity.SpanId.ToHexString()));
    }
}
