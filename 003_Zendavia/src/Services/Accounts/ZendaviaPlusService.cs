/*
 * Wraps the Plus subscription client to cancel a subscription and read its status, and reads the
 * Plus feature flag. Both client calls sit inside try/catch, so any exception becomes false or
 * null instead of reaching the caller. Status responses are flattened from nested price and
 * payment-method objects into one flat response type.
 */
using Zendavia.ApiClients.V2;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Contracts.Entitlements;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

public class ZendaviaPlusService : ZendaviaServiceBase, IZendaviaPlusService
{
    private readonly IZendaviaPlusClient _zendaviaPlusClient;
    private readonly IFeatureFlagService _featureFlagService;

    public ZendaviaPlusService(ILogger<ZendaviaPlusService> logger,
        IZendaviaPlusClient zendaviaPlusClient,
        IFeatureFlagService featureFlagService) : base(logger)
    {
        _zendaviaPlusClient = zendaviaPlusClient;
        _featureFlagService = featureFlagService;
    }

    public async Task<bool> CancelSubscriptionAsync()
    {
        try
        {
            // Success is judged by the HTTP status code alone; the response body is not read.
            var msg = await _zendaviaPlusClient.CancelSubscription();
            if (msg.IsSuccessStatusCode)
            {
                return true;
            }

            return false;

        }
        catch (Exception)
        {
            return false;
        }
    }
    
    public async Task<ZendaviaSubscriptionStatusResponse?> GetSubscriptionStatusAsync()
    {
        try
        {
            var response = await _zendaviaPlusClient.GetSubscriptionStatus();
            
            if (response != null && response.IsSuccessStatusCode && response.Content != null)
            {
                return MapSubscriptionResponse(response.Content);
            }
            
            // Reached when the status is not a success or the body is null. Both cases log a
            // warning with the status code and return null.
            _logger.LogWarning("Failed to get subscription status: {StatusCode}", response.StatusCode);
            return null;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception occurred while getting subscription status");
            return null;
        }
    }

    /// <summary>
    /// Plus features are gated by the "ZendaviaPlus" feature flag.
    /// </summary>
    public async Task<bool> IsZendaviaPlusEnabled()
    {
        return await _featureFlagService.GetFlag("ZendaviaPlus");
    }

    /// <summary>
    /// Flattens Price into Amount, CurrencyId and DisplayValue, and PaymentMethod into Type,
    /// CardBrand and CardLast4. Price and PaymentMethod must be non-null: a null one throws here,
    /// and the caller's catch turns that into a null result.
    /// </summary>
    private static ZendaviaSubscriptionStatusResponse MapSubscriptionResponse(SubscriptionStatusResponse response)
    {
        return new ZendaviaSubscriptionStatusResponse
        {
            Status = response.Status,
            BillingPeriod = response.BillingPeriod,
            NextBillingDate = response.NextBillingDate,
            Amount = response.Price.Amount,
            CurrencyId = response.Price.CurrencyId,
            DisplayValue = response.Price.DisplayValue,
            Type = response.PaymentMethod.Type,
            CardBrand = response.PaymentMethod.CardBrand,
            CardLast4 = response.PaymentMethod.CardLast4
        };
    }
}
