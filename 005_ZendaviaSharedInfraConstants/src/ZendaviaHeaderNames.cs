/*
 * Holds HTTP header name strings as constants so that all code shares one spelling; HTTP compares
 * header names case-insensitively, so only the letters matter.
 */
namespace Zendavia.Shared.Infra.Constants;

public static class ZendaviaHeaderNames
{
    public const string Activity = "Zendavia-Activity";
    public const string AnalyticsAppContext = "X-Zendavia-App";
    public const string AnalyticsDeviceContext = "X-Zendavia-Device";
    public const string AnalyticsOsContext = "X-Zendavia-OS";
    public const string ApiVersion = "X-Zendavia-Version";
    public const string CsrfToken = "X-Zendavia-CSRF-Token";
    /// <summary>
    /// These two names carry no product prefix, unlike the other entries here.
    /// </summary>
    public const string GcpClientIp = "X-Client-IP";
    public const string GcpClientGeolocation = "X-Client-Geo-Location";
    public const string InstallId = "Zendavia-Install-Id";
    public const string ProfilePin = "X-Zendavia-Profile-Pin";
    public const string SessionRotation = "X-Zendavia-Session-Rotation";
}
