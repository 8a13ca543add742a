/*
 * Input for creating an entitlement, where name, item type and product source id must be set at
 * construction and the external and local ids may stay null.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class CreateEntitlementDto
{
    public required string                  Name          { get; set; }
    public          string?                 ExternalId    { get; set; }
    public          string?                 LocalId       { get; set; }
    public required string                  ItemType      { get; set; }
    public required long                    ProductSourceId { get; set; }
}
