/*
 * Sends handled exceptions to Bugsnag as warnings and leaves log breadcrumbs through one injected
 * Bugsnag client. Each report is filled in inside the Notify callback, in a fixed order. First
 * comes the current user id, then a device section read from MAUI DeviceInfo, then a correlation
 * section holding the ambient trace id, and last any caller metadata. Every section is added with
 * TryAdd, so a key added earlier wins and caller keys that clash are dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bugsnag;
using Bugsnag.Payload;
using Zendavia.StateManagement;
using Microsoft.Maui.Devices;
using Exception = System.Exception;

namespace Zendavia.Logging;

internal class BugsnagExceptionReporter : IExceptionReporter
{
    private readonly IClient _bugsnagClient;
    /// <summary>
    /// Lazy, so the user session is resolved only when the first report is built, not when this
    /// reporter is constructed.
    /// </summary>
    private readonly Lazy<IUserSession> _userSession;
    public BugsnagExceptionReporter(IClient bugsnagClient, Lazy<IUserSession> userSession)
    {
        _bugsnagClient = bugsnagClient;
        _userSession = userSession;
    }

    public void ReportHandledException(Exception exception, Dictionary<string, object> metadata = null)
    {
        _bugsnagClient
            .Notify(exception, Severity.Warning,
                report =>
                {
                    // If CurrentUser is null, a User with a null id is still attached.
                    report.Event.User = new User { Id = _userSession.Value.CurrentUser?.Id };
                    
                    report.Event.Metadata.TryAdd("device", new Dictionary<string, object>
                    {
                        ["osVersion"] = DeviceInfo.Current.VersionString,
                        ["platform"] = DeviceInfo.Current.Platform.ToString(),
                        ["model"] = DeviceInfo.Current.Model,
                        ["manufacturer"] = DeviceInfo.Current.Manufacturer
                    });
                    // Runs before the caller metadata loop, so a caller key named correlation
                    // cannot replace the trace section when one is added.
                    AddCorrelationMetadata(report.Event.Metadata);

                    if (metadata is not null)
                    {
                        foreach (var (key, value) in metadata)
                        {
                            report.Event.Metadata.TryAdd(key, value);
                        }
                    }
                });
    }

    public void LeaveBreadcrumb(string message, Dictionary<string, string> metadata = null)
    {

        // The metadata may be null and is passed on as given.
        _bugsnagClient.Breadcrumbs.Leave(message, BreadcrumbType.Log, metadata);
    }

    private void AddCorrelationMetadata(IDictionary<string, object> metadata)
    {
        var correlation = new Dictionary<string, object>();

        // Null when no Activity is ambient on the current flow.
        var traceId = Activity.Current?.TraceId.ToHexString();
        if (traceId is not null)
        {
            correlation["traceId"] = traceId;
        }
        
        // When no trace id was found, the section is left out rather than added empty.
        if (correlation.Count > 0)
        {
            metadata.TryAdd("correlation", correlation);
        }
    }
}
