/*
 * Names a friend by id together with a role.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Friends;

public class GetFriendDto
{
    public long Id { get; set; }

    public Role Type { get; set; }
}
