/*
 * Reason an identity was tombstoned, underage or banned; 0 is not a defined reason.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum IdentityTombstoneReason
{
    Underage = 1,
    Banned = 2
}
