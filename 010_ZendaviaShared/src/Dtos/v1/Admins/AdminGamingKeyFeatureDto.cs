/*
 * Tracked key feature with a name that must be set, an enabled flag and an integer power.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminGamingKeyFeatureDto : TrackedDtoBase
{
    public required string Name { get; set; }

    public bool Enabled { get; set; }

    public int Power { get; set; }
}
