namespace Zendavia.Shared.Dtos.v1.Accounts;

/// <summary>
/// Redeems a gifted game entitlement into the account's library.
/// </summary>
public class RedeemGameEntitlementDto
{
}
