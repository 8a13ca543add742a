/*
 * Maps AuthRole values to string names through a fixed table; a role missing from it throws
 * KeyNotFoundException.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Enums;

public static class AuthRoleExtensions
{
    private static readonly Dictionary<AuthRole, string> _roleNames = new()
    {
        [AuthRole.Admin] = "Admin",
        [AuthRole.SuperAdmin] = "SuperAdmin",
    };

    public static string GetRoleName(this AuthRole role) => _roleNames[role];
}
