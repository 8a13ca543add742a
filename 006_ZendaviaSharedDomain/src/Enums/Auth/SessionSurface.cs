/*
 * Surface a session belongs to, across web, mobile, desktop and Electron clients.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum SessionSurface
{
    WebGame = 1,
    WebAdmin = 2,
    WebDevelop = 3,
    WebCreate = 4,
    Mobile = 5,
    Desktop = 6,
    Electron = 7
}
