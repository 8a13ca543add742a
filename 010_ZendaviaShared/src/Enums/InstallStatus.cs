/*
 * Owned is the default 0, while Unknown is the last member with value 7.
 */
namespace Zendavia.Shared.Enums;

public enum InstallStatus
{
    Owned,
    Queued,
    Installing,
    Paused,
    Installed,
    Updateable,
    Streamable,
    Unknown
}
