/*
 * Lists three exit statuses, from Start through Viable to MustExit.
 */
namespace Zendavia.Windowing;

public enum ExitStatusType
{
    Start,
    Viable,
    MustExit
}
