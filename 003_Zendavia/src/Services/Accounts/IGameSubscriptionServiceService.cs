/*
 * Reads subscription service info, the account's active and displayed subscriptions, and upserts
 * or deactivates one subscription by its service id.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.SuperDevelopers;

namespace Zendavia.Services.Accounts;

public interface IGameSubscriptionServiceService
{
    Task<List<GameSubscriptionServiceInfoDto>> GetSubscriptionServiceInfo();

    Task<List<AccountGameSubscriptionServiceDto>> GetActiveSubscriptions();

    Task<List<GameSubscriptionServiceDisplay>> GetAccountSubscriptionServices();

    Task UpsertSubscription(long gameSubscriptionServiceId);

    Task DeactivateSubscription(long gameSubscriptionServiceId);
}
