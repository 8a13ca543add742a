/*
 * Bit flags for post content, so one value can combine kinds; for example, Text | Image = 1 + 2 =
 * 3.
 */
namespace Zendavia.Shared.Enums;

[Flags]
public enum PostType
{
    Text = 1 << 0,
    Image = 1 << 1,
    Video = 1 << 2,
    Audio = 1 << 3,
    Poll = 1 << 4,
    LiveStream = 1 << 5,
    Link = 1 << 6
}
