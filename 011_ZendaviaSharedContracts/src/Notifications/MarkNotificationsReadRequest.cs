using System;
using System.Collections.Generic;

namespace Zendavia.Shared.Contracts.Notifications;

/// <summary>
/// Request payload for marking notifications as read.
/// </summary>
/// <param name="NotificationIds">List of notification IDs to mark as read.</param>
public sealed record MarkNotificationsReadRequest(
    List<Guid>? NotificationIds = null
);
