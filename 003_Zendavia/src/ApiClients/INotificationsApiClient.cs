/*
 * Lists, reads and deletes notifications one by one, by category or all at once. Every method
 * flattens the same AccountRoleRequestDto into the query string, so each call is scoped by those
 * values.
 */
using Zendavia.Shared.Dtos;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using Refit;

namespace Zendavia.ApiClients;

public interface INotificationsApiClient
{    
    [Get("/notifications")]
    Task<ApiResponse<NotificationDto[]>> GetNotifications([Query] AccountRoleRequestDto request);
    
    [Post("/notifications/{id}/read")]
    Task<ApiResponse<NotificationDto>> ReadNotification(long id, [Query] AccountRoleRequestDto request);
    
    [Post("/notifications/read-all")]
    Task<IApiResponse> ReadAll([Query] AccountRoleRequestDto request);
    
    /// <summary>
    /// The category enum value is formatted into the path segment.
    /// </summary>
    [Post("/notifications/{category}/read-category")]
    Task<IApiResponse> ReadCategory(NotificationCategory category, [Query] AccountRoleRequestDto request);
    
    [Delete("/notifications/{id}/delete")]
    Task<IApiResponse> DeleteNotification(long id, [Query] AccountRoleRequestDto request);
    
    [Delete("/notifications/delete-all")]
    Task<IApiResponse> DeleteAll([Query] AccountRoleRequestDto request);
}
