/*
 * Summarises a user: display name, role, optional icon, a fallback colour index and relationship
 * status.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class UserSummaryDto: DtoBase
{
    public required string DisplayName { get; set; }
    
    public Role Role { get; set; }

    public string? Icon { get; set; }
    
    public long FallbackColorIndex { get; set; }

    public UserRelationshipStatus RelationshipStatus { get; set; }
}
