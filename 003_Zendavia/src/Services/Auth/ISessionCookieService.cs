/*
 * Exposes one synchronous call that clears session cookies.
 */
namespace Zendavia.Services.Auth;

public interface ISessionCookieService
{
    void ClearSessionCookies();
}
