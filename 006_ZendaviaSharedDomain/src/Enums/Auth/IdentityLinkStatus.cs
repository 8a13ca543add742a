/*
 * Status of an identity link, pending or active; a zero value matches neither.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum IdentityLinkStatus
{
    Pending = 1,
    Active = 2
}
