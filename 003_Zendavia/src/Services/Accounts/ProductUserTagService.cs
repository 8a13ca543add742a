/*
 * Sends one tag action for one product to the accounts API and reduces the outcome to a boolean. A
 * rejected status is logged with the action, the product and the numeric status code.
 */
using Zendavia.ApiClients;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public class ProductUserTagService : ZendaviaServiceBase, IProductUserTagService
{
    private readonly IAccountsApiClient _accountsApiClient;

    public ProductUserTagService(
        ILogger<ProductUserTagService> logger,
        IAccountsApiClient accountsApiClient) : base(logger)
    {
        _accountsApiClient = accountsApiClient;
    }

    /// <summary>
    /// The server toggles the tag; only the status is read back.
    /// </summary>
    public async Task<bool> ExecuteAction(long productId, ProductUserTagActionType actionType)
    {
        var response = await _accountsApiClient.ExecuteProductUserTagAction(new ProductUserTagActionDto
        {
            ProductId = productId,
            ActionType = actionType
        });

        // Any non-success status maps to false. Callers get no status code, so they cannot tell a
        // rejected action from a server failure.
        if (!response.IsSuccessStatusCode)
        {
            _logger.LogWarning("Product user tag action {ActionType} failed for product {ProductId}: {StatusCode}",
                actionType, productId, (int)response.StatusCode);
            return false;
        }

        return true;
    }
}
