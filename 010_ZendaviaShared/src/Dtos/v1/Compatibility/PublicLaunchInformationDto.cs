namespace Zendavia.Shared.Dtos.v1.Compatibility;

/// <summary>
/// Launch information an entitlement shares publicly.
/// </summary>
public class PublicLaunchInformationDto
{
    public long EntitlementId { get; set; }
}
