/*
 * Ownership stages 0 to 5, with Unowned as the default value.
 */
namespace Zendavia.Shared.Enums;

public enum OwnershipStage
{
    Unowned,
    Owned,
    Queued,
    Installing,
    Installed,
    Updateable
}
