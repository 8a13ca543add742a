using Zendavia.Mvvm;

namespace Zendavia.Models.Compatibility;

/// <summary>
/// Launch information an entitlement shares publicly.
/// </summary>
public class PublicLaunchInformation : IZendaviaEntity
{
    public long EntitlementId { get; set; }
}
