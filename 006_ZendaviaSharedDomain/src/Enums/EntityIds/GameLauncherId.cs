/*
 * Game launcher ids; Zendavia is 1 and the other launchers take 2 to 11.
 */
namespace Zendavia.Shared.Domain.Enums.EntityIds;

public enum GameLauncherId
{
    Zendavia = 1,
    Steam = 2,
    Epic = 3,
    GeForceNow = 4,
    Xbox = 5,
    BattleNet = 6,
    XboxCloud = 7,
    Battlestate = 8,
    Riot = 9,
    Gog = 10,
    UbisoftConnect = 11
}
