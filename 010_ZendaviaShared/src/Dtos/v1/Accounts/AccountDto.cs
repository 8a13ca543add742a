/*
 * Holds an account's id, email and language, with role and invitation collections that start
 * empty; LanguageId defaults to 1 when not set.
 */
using Zendavia.Shared.Dtos.Attributes;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountDto
{
    public required string Id { get; set; }
    public required string Email { get; set; }
    public long LanguageId { get; set; } = 1;
    public ICollection<AccountRoleDto> AccountRoles { get; set; } = new List<AccountRoleDto>();
    public ICollection<RoleInvitationDto> RoleInvitations { get; set; } = new List<RoleInvitationDto>();
}
