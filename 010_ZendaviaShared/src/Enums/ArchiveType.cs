/*
 * Archive formats; Automatic is value 0, so it is the default.
 */
namespace Zendavia.Shared.Enums;

public enum ArchiveType
{
    Automatic,
    TarGz,
    Zip
}
