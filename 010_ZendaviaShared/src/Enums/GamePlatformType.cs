/*
 * Bit flags with one bit per platform, so one value can combine several; for example, Steam | Epic
 * = 2 + 4 = 6.
 */
namespace Zendavia.Shared.Enums;

[Flags]
public enum GamePlatformType
{
    None = 0,
    Zendavia = 1 << 0,
    Steam = 1 << 1,
    Epic = 1 << 2,
    Xbox = 1 << 3,
    GeForceNOW = 1 << 4,
    BattleNet = 1 << 5,
    XboxCloud = 1 << 6,
    Battlestate = 1 << 7,
    Riot = 1 << 8,
    Gog = 1 << 9,
    UbisoftConnect = 1 << 10,
}
