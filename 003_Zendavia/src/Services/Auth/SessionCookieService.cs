/*
 * Expires the client's session cookies in the injected CookieContainer. It takes every cookie from
 * the container, keeps those not yet expired whose name is one of five fixed names, and sets
 * Expired on each of them.
 */
using System.Net;

namespace Zendavia.Services.Auth;

/// <summary>
/// Removes the client's session cookies from the live cookie container.
/// </summary>
public sealed class SessionCookieService : ISessionCookieService
{
    private static readonly string[] SessionCookieNames =
    [
        "__Secure-KSID",
        "__Host-KRID",
        "__Secure-KRID",
        "__Secure-KCSRF",
        "__Secure-KSST"
    ];

    private readonly CookieContainer _cookieContainer;

    public SessionCookieService(CookieContainer cookieContainer)
    {
        _cookieContainer = cookieContainer;
    }

    public void ClearSessionCookies()
    {
        foreach (var cookie in LiveSessionCookies())
        {
            cookie.Expired = true;
        }
    }

    /// <summary>
    /// Names are matched exactly and case-sensitively through Array.IndexOf. Domain and path are
    /// not checked, so a cookie with a listed name is cleared for any host.
    /// </summary>
    private IEnumerable<Cookie> LiveSessionCookies() => _cookieContainer.GetAllCookies()
        .Where(cookie => !cookie.Expired && Array.IndexOf(SessionCookieNames, cookie.Name) >= 0);
}
