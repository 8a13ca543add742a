/*
 * Describes one role held by an account: display name, Role value, optional icon and biography,
 * fallback colour index, optional skin id and organization membership.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountRoleDto : TrackedDtoBase
{
    public required string DisplayName { get; set; }
    public Role Role { get; set; }
    public string? Icon { get; set; }
    public long FallbackColorIndex { get; set; }
    public long? SolrelioSkinId { get; set; }
    public OrganizationMemberDto? OrganizationMember { get; set; }
    public string? Biography { get; set; }
}
