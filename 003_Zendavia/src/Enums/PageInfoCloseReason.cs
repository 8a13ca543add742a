/*
 * How a page information view closed: aborted or completed.
 */
namespace Zendavia.Enums;

public enum PageInfoCloseReason
{
    Aborted,
    Completed
}
