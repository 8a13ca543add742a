/*
 * Carries only the enabled flag and power of a key feature; it has no name field.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminUpdateGamingKeyFeatureDto : DtoBase
{
    public bool Enabled { get; set; }

    public int Power { get; set; }
}
