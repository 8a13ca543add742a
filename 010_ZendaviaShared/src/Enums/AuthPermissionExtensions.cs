/*
 * Maps AuthPermission values to string names; only AdminManageAll has an entry, so any other value
 * throws KeyNotFoundException.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Enums;

public static class AuthPermissionExtensions
{
    private static readonly Dictionary<AuthPermission, string> _permissionNames = new()
    {
        [AuthPermission.AdminManageAll] = "manage:all",
    };

    public static string GetPermissionName(this AuthPermission permission) 
        => _permissionNames[permission];
}
