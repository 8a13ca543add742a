/*
 * Cookie name strings that share one prefix. They cover the auth token and its expiration, the
 * refresh token, remember-me, locale and an invalid-birth-date marker.
 */
namespace Zendavia.Shared.Constants;

public static class CookieNames
{
    public const string AuthExpiration = "zendavia-exp";
    public const string AuthToken = "zendavia-auth";
    public const string InvalidBirthDate = "zendavia-ib";
    public const string Locale = "zendavia-locale";
    public const string RefreshToken = "zendavia-refresh";
    public const string RememberMe = "zendavia-sticky";
}
