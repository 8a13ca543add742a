/*
 * Pairs a profile id with a nullable game count, so a missing count stays distinct from zero.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Profiles;

public class ProfileGamesCountDto
{
    public Guid ProfileId { get; set; }
    public int? GamesCount { get; set; }
}
