/*
 * Kind of identity link; members start at 1, so 0 is not a defined kind.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum IdentityLinkKind
{
    Primary = 1,
    ProviderLinked = 2,
    Steam = 3
}
