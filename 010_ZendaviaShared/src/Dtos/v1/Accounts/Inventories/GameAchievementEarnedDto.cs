/*
 * Holds a single integer Amount for an earned achievement.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class GameAchievementEarnedDto
{
    public int Amount { get; set; }
}
