/*
 * One friend entry: the friend's id, status and role, plus display details with a fallback color
 * index and the Requester and Requestable flags.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Friends;

public class FriendDto : DtoBase
{
    public long FriendId { get; set; }

    public FriendStatus Status { get; set; }

    public Role Role { get; set; }

    public string Icon { get; set; }

    public long FallbackColorIndex { get; set; }

    public string DisplayName { get; set; }

    public bool Requester { get; set; }

    public bool Requestable { get; set; }
}
