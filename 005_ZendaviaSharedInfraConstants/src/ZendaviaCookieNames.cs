/*
 * Holds cookie name strings as const values, which the compiler copies into every assembly that
 * references them.
 */
namespace Zendavia.Shared.Infra.Constants;

public static class ZendaviaCookieNames
{
    public const string AnonymousId = "__Secure-KANON";
    public const string CsrfToken = "__Secure-KCSRF";
    public const string DeviceId = "__Secure-KDID";
    public const string Locale = "__Secure-KLOC";
    /// <summary>
    /// The __Host- prefix makes browsers store this cookie only if it is set Secure, with Path=/
    /// and no Domain.
    /// </summary>
    public const string RefreshTokenId = "__Host-KRID";
    public const string LegacyRefreshTokenId = "__Secure-KRID";
    public const string SessionId = "__Secure-KSID";
    public const string SessionState = "__Secure-KSST";
    public const string WebSession = "__Host-kdx-session";
}
