/*
 * Carries only the invitation status to set.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class UpdateRoleInvitationDto
{
    public InvitationStatus InvitationStatus { get; set; }
}
