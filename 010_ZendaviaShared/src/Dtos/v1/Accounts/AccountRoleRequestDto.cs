/*
 * Request for an account role: a Role value and an optional organization id.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountRoleRequestDto
{
    public Role Role { get; set; }
    public long? OrganizationId { get; set; }
}
