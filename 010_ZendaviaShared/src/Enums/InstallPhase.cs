/*
 * Install phases in declared order from 0 to 5, with Queued as the default.
 */
namespace Zendavia.Shared.Enums;

public enum InstallPhase
{
    Queued,
    Paused,
    Downloading,
    Unpacking,
    CleaningUp,
    Completed
}
