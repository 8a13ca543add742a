/*
 * Cookie name constants, each a lowercase string that begins with the zendavia- prefix.
 */
namespace Zendavia.Data.Constants;

public static class CookieNames
{
    public const string LocaleCookie = "zendavia-locale";
    public const string AuthToken = "zendavia-auth";
    public const string RefreshToken = "zendavia-refresh";
    public const string UserCookie = "zendavia-usr";
}
