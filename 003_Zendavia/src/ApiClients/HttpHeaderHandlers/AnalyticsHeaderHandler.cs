/*
 * Adds device, OS and app-version headers to outgoing requests, but only while the user session is
 * authenticated. The values are built once in the constructor from a device-info snapshot and the
 * app version, so later changes to either are not picked up. Requests from an unauthenticated
 * session pass through untouched.
 */
using Zendavia.Environmental;
using Zendavia.Models;
using Zendavia.Services;
using Zendavia.StateManagement;
using Microsoft.Maui.ApplicationModel;

namespace Zendavia.ApiClients.HttpHeaderHandlers;

public class AnalyticsHeaderHandler : DelegatingHandler
{
    private readonly IUserSession _userSession;
    private readonly Dictionary<string, string> _headers;

    public AnalyticsHeaderHandler(IAppInfo appInfo, IDeviceInfoService deviceInfoService, IUserSession userSession)
    {
        _userSession = userSession;
        DeviceHeaderInfo deviceInfo = deviceInfoService.GetDeviceInfo();

        // Each value packs semicolon-separated key=value pairs, for example n=<OS name>;v=<OS
        // version>. The app platform is fixed as desktop.
        _headers = new Dictionary<string, string>
        {
            { "X-Zendavia-OS", $"n={deviceInfo.OperatingSystem};v={deviceInfo.OperatingSystemVersion}" },
            { "X-Zendavia-Device", $"t={deviceInfo.DeviceIdiom};b={deviceInfo.Manufacturer};m={deviceInfo.Model}" },
            { "X-Zendavia-App", $"p=desktop;v={appInfo.VersionString}" },
        };
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        if (!_userSession.IsAuthenticated)
        {
            return await base.SendAsync(request, cancellationToken);
        }

        foreach (var (key, value) in _headers)
        {
            request.Headers.Add(key, value);
        }

        return await base.SendAsync(request, cancellationToken);
    }
}
