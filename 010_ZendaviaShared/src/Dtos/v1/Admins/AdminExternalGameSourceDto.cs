/*
 * Links a tracked record to a product source through its id and an external id string.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminExternalGameSourceDto : TrackedDtoBase
{
    public long ProductSourceId { get; set; }
    public required string ExternalId { get; set; }
}
