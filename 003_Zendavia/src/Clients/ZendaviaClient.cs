using Zendavia.Environmental;

namespace Zendavia.Clients;

public static class ZendaviaClient
{
    public const string ClientName = "ZendaviaAPI";

    private static string? _staticZendaviaMediaBaseUrl;

    /// <summary>
    /// Base URL for hosted static media: the <c>/static/kdx</c> path on the media subdomain. Derived from
    /// <see cref="BuildConstants.WebAppRootUrl"/> — a host whose first label is <c>game.</c> gets it rewritten to
    /// <c>media.</c>; any other host is used as is. Computed once and cached.
    /// </summary>
    public static string StaticZendaviaMediaBaseUrl
    {
        get
        {
            // Not locked: concurrent first reads may both build the value, but they compute the
            // same string.
            if (_staticZendaviaMediaBaseUrl is not null)
                return _staticZendaviaMediaBaseUrl;
            _staticZendaviaMediaBaseUrl = BuildStaticMediaBase();
            return _staticZendaviaMediaBaseUrl;
        }
    }

    private static string BuildStaticMediaBase()
    {
        var uri = new Uri(BuildConstants.WebAppRootUrl);
        var newHost = uri.Host.StartsWith("game.", StringComparison.OrdinalIgnoreCase)
            ? "media." + uri.Host["game.".Length..]
            : uri.Host;
        return new UriBuilder(uri) { Host = newHost, Path = "/static/kdx" }.Uri.ToString();
    }

    /// <summary>Environment base URL without any API path segment.</summary>
    public static string ApiBaseUrl { get; } = BuildConstants.ApiBaseUrl;

    /// <summary>
    /// No trailing slash; with HttpClient.BaseAddress, relative paths resolve against "/api/" and
    /// drop "v1", so use the trailing-slash variant there.
    /// </summary>
    public static string BaseAddress { get; } = $"{BuildConstants.ApiBaseUrl}/api/v1";

    public static string BaseAddressWithTrailingSlash { get; } = $"{BuildConstants.ApiBaseUrl}/api/v1/";

    /// <summary>Base URL for the v2 backend API.</summary>
    public static string BackendBaseAddress { get; } = $"{BuildConstants.ApiBaseUrl}/api/v2";

    /// <summary>
    /// Environment-specific web app root (see <see cref="BuildConstants.WebAppRootUrl"/>).
    /// </summary>
    public static string WebAppBaseUrl { get; } = BuildConstants.WebAppRootUrl;

    /// <summary>
    /// Release page URL for the native app installer (see <see cref="BuildConstants.AppUpdatesUrl"/>).
    /// </summary>
    public static string ReleaseUrl { get; } = BuildConstants.AppUpdatesUrl;
}
