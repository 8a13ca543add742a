/*
 * A game session tied to an entitlement id, with a required session token and its length in
 * seconds.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class GameSessionDto : DtoBase
{
    public long EntitlementId { get; set; }
    public required string SessionToken { get; set; }
    public int LengthInSeconds { get; set; }
}
