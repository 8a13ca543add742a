/*
 * Request body holding only a Role enum value.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountRoleMinimumRequestDto
{
    public Role Role { get; set; }
}
