/*
 * Cancels the subscription and reads its status; neither call sends arguments.
 */
using Zendavia.Shared.Contracts.Entitlements;
using Refit;

namespace Zendavia.ApiClients.V2;

public interface IZendaviaPlusClient
{
    [Post("/zendavia-plus/cancel")]
    Task<IApiResponse> CancelSubscription();

    [Get("/zendavia-plus/status")]
    Task<ApiResponse<SubscriptionStatusResponse>> GetSubscriptionStatus();
}
