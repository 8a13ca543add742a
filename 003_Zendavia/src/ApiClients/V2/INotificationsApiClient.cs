/*
 * Lists notifications and marks notifications read using a request body.
 */
using Zendavia.Shared.Contracts.Notifications;
using Refit;

namespace Zendavia.ApiClients.V2;

public interface INotificationsApiClient
{
    /// <summary>
    /// A null value leaves the query key out.
    /// </summary>
    [Get("/notifications")]
    Task<ApiResponse<List<NotificationResponse>>> GetNotifications([Query] bool? unreadOnly = null);

    [Post("/notifications/read")]
    Task<IApiResponse> MarkNotificationsRead([Body] MarkNotificationsReadRequest request);
}
