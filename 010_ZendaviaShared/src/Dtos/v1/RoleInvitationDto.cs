/*
 * A tracked invitation that offers an account a role in an organization, with display name,
 * organization name and invitation status.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class RoleInvitationDto: TrackedDtoBase
{
    public required string DisplayName { get; set; }

    public required string AccountId { get; set; }

    public required Role Role { get; set; }

    public InvitationStatus InvitationStatus { get; set; }
    public long OrganizationId { get; set; }
    public required string OrganizationName { get; set; }
}
