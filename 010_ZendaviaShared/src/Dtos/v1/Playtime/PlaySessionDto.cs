namespace Zendavia.Shared.Dtos.v1.Playtime;

/// <summary>
/// One recorded play session of an entitlement.
/// </summary>
public class PlaySessionDto : DtoBase
{
    public long EntitlementId { get; set; }
    public int LengthInSeconds { get; set; }
}
