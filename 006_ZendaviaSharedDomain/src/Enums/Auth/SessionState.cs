/*
 * Session state: registering, active or revoked, numbered from 1.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum SessionState
{
    Registering = 1,
    Active = 2,
    Revoked = 3
}
