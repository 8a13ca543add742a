using System;

namespace Zendavia.Shared.Contracts.Notifications;

/// <summary>
/// Response model for a notification.
/// </summary>
public sealed record NotificationResponse(
    Guid Id,
    Guid TargetProfileId,
    Guid? SourceProfileId,
    string SourceDisplayName,
    string Message,
    bool Viewed,
    DateTimeOffset CreatedAt
);
