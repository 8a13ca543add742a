/*
 * Admin view of an account: Id and Email must be set when it is built, and AccountRoles starts as
 * an empty list.
 */
using Zendavia.Shared.Dtos.v1.Accounts;

namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminAccountDto
{
    public required string Id { get; set; }
    public required string Email { get; set; }
    public ICollection<AccountRoleDto> AccountRoles { get; set; } = new List<AccountRoleDto>();
}
