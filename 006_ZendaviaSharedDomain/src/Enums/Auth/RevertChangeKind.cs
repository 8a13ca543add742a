/*
 * Change kinds covering factor, identity-link and PIN changes, numbered from 1; 0 names none.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum RevertChangeKind
{
    FactorTicketIssued = 1,
    FactorEnrolled = 2,
    IdentityLinked = 3,
    IdentityUnlinked = 4,
    PinChanged = 5
}
