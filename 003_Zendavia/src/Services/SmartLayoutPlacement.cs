/*
 * Placements for a smart layout item: center, the four sides and the four diagonal corners.
 */
namespace Zendavia.Services;

public enum SmartLayoutPlacement
{
    Center,
    Down,
    Up,
    Right,
    Left,
    DownRight,
    DownLeft,
    UpRight,
    UpLeft
}
