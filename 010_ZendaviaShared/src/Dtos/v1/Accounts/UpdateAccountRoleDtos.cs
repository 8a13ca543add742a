/*
 * Two update requests: one for a role's required display name and optional biography, one holding
 * a single RecentlyVisible flag.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class UpdateAccountRoleDto
{
    public required string DisplayName { get; set; }
    public string? Biography { get; set; }
}

public class UpdateRecentlyPlayedDto
{
    public bool RecentlyVisible { get; set; }
}
