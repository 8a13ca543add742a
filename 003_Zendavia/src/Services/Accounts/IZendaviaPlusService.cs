/*
 * Cancels the subscription, reads its status response and checks whether Plus is enabled, each
 * asynchronously.
 */
using Zendavia.Models;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

/// <summary>
/// Zendavia Plus subscription state.
/// </summary>
public interface IZendaviaPlusService
{
    Task<bool> CancelSubscriptionAsync();

    Task<ZendaviaSubscriptionStatusResponse> GetSubscriptionStatusAsync();

    Task<bool> IsZendaviaPlusEnabled();
}
