/*
 * Why a session was revoked, with explicit values 1 to 11, so adding a member never renumbers the
 * others.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum SessionRevokedReason
{
    User = 1,
    Everywhere = 2,
    AdminBlock = 3,
    Deletion = 4,
    Reuse = 5,
    CodeReplay = 6,
    Cap = 7,
    PasswordReset = 8,
    SecurityRevert = 9,
    Underage = 10,
    Expired = 11
}
