/*
 * Sync status with implicit values 0 to 4; reordering members renumbers them.
 */
namespace Zendavia.Shared.Domain.Enums;

public enum SyncStatus
{
    NotSynced,
    Synced,
    Pending,
    Error,
    Drift
}
