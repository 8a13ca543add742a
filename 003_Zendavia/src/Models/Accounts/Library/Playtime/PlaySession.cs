using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts.Library.Playtime;

/// <summary>
/// One recorded play session of an entitlement.
/// </summary>
public class PlaySession : IZendaviaEntity
{
    public long Id { get; set; }
    public long EntitlementId { get; set; }
    public int LengthInSeconds { get; set; }
}
