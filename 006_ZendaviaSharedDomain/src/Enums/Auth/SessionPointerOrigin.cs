/*
 * How a session pointer came about, login or transfer; 0 is not a defined origin.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum SessionPointerOrigin
{
    Login = 1,
    Transfer = 2
}
