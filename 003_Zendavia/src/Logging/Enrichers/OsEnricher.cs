/*
 * Serilog enricher that adds an OS structure with the device platform name and OS version string,
 * keeping any OS property already on the event.
 */
using Microsoft.Maui.Devices;
using Serilog.Core;
using Serilog.Events;

namespace Zendavia.Logging.Enrichers;

public class OsEnricher : ILogEventEnricher
{
    public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
    {
        var osProperties = new[]
        {
            propertyFactory.CreateProperty("Name", DeviceInfo.Current.Platform.ToString()),
            propertyFactory.CreateProperty("Version", DeviceInfo.Current.VersionString),
        };

        logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty("OS",
            new StructureValue(osProperties)));
    }
}
