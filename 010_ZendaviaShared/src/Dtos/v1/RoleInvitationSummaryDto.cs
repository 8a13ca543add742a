/*
 * Summarises an invitation by organization ID and name, display name and role.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class RoleInvitationSummaryDto : DtoBase
{
    public long OrganizationId { get; set; }
    
    public required string OrganizationName { get; set; }

    public required string DisplayName { get; set; }

    public required Role Role { get; set; }
}
