/*
 * Plain integer counts of gamers, devs, super devs, admins, games and organizations.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class SolrelioStatisticsDto
{
    public int GamerCount { get; set; }
    public int DevCount { get; set; }

    public int SuperDevCount { get; set; }

    public int AdminCount { get; set; }

    public int GamesCount { get; set; }

    public int OrgCount { get; set; }
}
