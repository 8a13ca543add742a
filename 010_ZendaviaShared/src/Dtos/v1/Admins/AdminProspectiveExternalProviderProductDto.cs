/*
 * Same as the prospective external product, but with no product type field.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminProspectiveExternalProviderProductDto : TrackedDtoBase
{
    public long ProductSourceId { get; set; }
    public required string ExternalId { get; set; }
    public required string Name { get; set; }
}
