/*
 * Sends a batch of analytics events asynchronously.
 */
namespace Zendavia.Services;

public interface IAnalyticsService
{
    public Task SendEventBatch();
}
