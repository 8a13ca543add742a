/*
 * Posts a batch of analytics events as one JSON body and reads back status only.
 */
using Zendavia.Shared.Dtos.v2.Analytics;
using Refit;

namespace Zendavia.ApiClients;

public interface IAnalyticsApiClient
{
    [Post("/analytics")]
    Task<IApiResponse> SendAnalytics([Body] PublishAnalyticsEventBatchDto dto);
}
