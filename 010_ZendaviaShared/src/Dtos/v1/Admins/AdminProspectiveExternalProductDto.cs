/*
 * Tracked candidate product from a product source, holding its product type, external id and name.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminProspectiveExternalProductDto : TrackedDtoBase
{
    public required string ProductType { get; set; }
    public long ProductSourceId { get; set; }
    public required string ExternalId { get; set; }
    public required string Name { get; set; }
}
