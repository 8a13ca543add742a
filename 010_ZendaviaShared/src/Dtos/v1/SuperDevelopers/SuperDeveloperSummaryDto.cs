/*
 * Summary of a super developer with its organization id and name, a display name, and an optional
 * icon and avatar.
 */
using Zendavia.Shared.Dtos.v1.SuperDevelopers;

namespace Zendavia.Shared.Dtos.v1.SuperDevelopers;

public class SuperDeveloperSummaryDto : DtoBase
{
    public long OrganizationId { get; set; }
    public required string OrganizationName { get; set; }
    public required string DisplayName { get; set; }
    public string? Icon { get; set; }
    public string?  Avatar { get; set; }
}
