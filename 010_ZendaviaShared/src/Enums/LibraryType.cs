/*
 * Library kinds numbered 0 to 3, with General as the default.
 */
namespace Zendavia.Shared.Enums;

public enum LibraryType
{
    General,
    Streamable,
    Local,
    GeForceNOW
}
