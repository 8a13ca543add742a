/*
 * Serilog enricher that adds an Application structure holding the MAUI app name, the version
 * string and the build's deployment environment.
 */
using Microsoft.Maui.ApplicationModel;
using Serilog.Core;
using Serilog.Events;
using Zendavia.Environmental;

namespace Zendavia.Logging.Enrichers;

public class ApplicationEnricher : ILogEventEnricher
{
    public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
    {
        var appName = AppInfo.Current.Name;
        var appVersion = AppInfo.Current.VersionString;
        var appEnvironment = BuildConstants.DeploymentEnvironment;

        var youthApplication = new[]
        {
            propertyFactory.CreateProperty("Name", appName),
            propertyFactory.CreateProperty("Version", appVersion),
            propertyFactory.CreateProperty("Environment", appEnvironment)
        };

        // AddPropertyIfAbsent keeps an existing Application property, though its values are still
        // read and built on every call.
        logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty("Application",
            new StructureValue(youthApplication)));
    }
}
