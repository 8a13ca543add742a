/*
 * Event data carrying a single settable Role value named NewRole.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Events;

public class UserSessionRoleChangedArgs : EventArgs
{
    public Role NewRole { get; set; }
}
