/*
 * Liveness of a session: Live, or one of four non-live states such as revoked, stale epoch or
 * expired.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum SessionLiveness
{
    Live = 1,
    Revoked = 2,
    StaleEpoch = 3,
    AbsoluteExpired = 4,
    IdleExpired = 5
}
