/*
 * Event data carrying one Boolean flag that any publisher may set.
 */
namespace Zendavia.Events;

public class SearchBarDropdownVisibilityEventArgs : EventArgs
{
    public bool FromController { get; set; }
}
