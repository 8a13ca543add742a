/*
 * Membership in an organization: its id and name, the name defaulting to an empty string instead
 * of null.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class OrganizationMemberDto : DtoBase
{
    public long OrganizationId { get; set; }
    
    public string OrganizationName { get; set; } = string.Empty;
}
