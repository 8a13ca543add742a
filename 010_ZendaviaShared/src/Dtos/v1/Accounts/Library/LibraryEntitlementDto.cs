namespace Zendavia.Shared.Dtos.v1.Accounts.Library;

/// <summary>
/// One entitlement of the account's library (own or gifted): the product it grants.
/// </summary>
public class LibraryEntitlementDto : DtoBase
{
    public long ProductId { get; set; }
}
