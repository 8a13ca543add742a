using System;

namespace Zendavia.Shared.Contracts.Notifications;

/// <summary>
/// Request payload for sharing a game with a friend.
/// </summary>
/// <param name="TargetProfileId">The profile ID of the friend receiving the notification.</param>
/// <param name="ProductId">The product ID of the game being shared.</param>
/// <param name="GameName">The name of the game being shared.</param>
public sealed record ShareGameWithFriendRequest(
    Guid TargetProfileId,
    long ProductId,
    string GameName
);
