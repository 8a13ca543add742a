/*
 * Reasons for a security freeze; SecurityRevert (1) is the single member, so 0 names none.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum SecurityFreezeReason
{
    SecurityRevert = 1
}
