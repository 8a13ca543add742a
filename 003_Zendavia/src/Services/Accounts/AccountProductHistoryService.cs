/*
 * Wraps the game API client's create and delete calls for account product history, turning each
 * API response into a plain result so callers never inspect HTTP outcomes.
 */
using Zendavia.ApiClients;
using Zendavia.Models.Accounts;
using Zendavia.Services.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

public class AccountProductHistoryService : ZendaviaServiceBase, IAccountProductHistoryService
{
    private readonly IGameApiClient _gameApiClient;

    public AccountProductHistoryService(IGameApiClient gameApiClient, ILogger<AccountProductHistoryService> logger) : base(logger)
    {
        _gameApiClient = gameApiClient;
    }

    public async Task<AccountProductHistory> Create(AccountProductHistory productHistory)
    {
        var response = await _gameApiClient.CreateAccountProductHistory(productHistory);
        // A failed call and an empty body both give null, so callers check the result for null
        // rather than reading a status.
        if (!response.IsSuccessful || response.Content is null)
            return null;

        return response.Content;
    }

    public async Task<bool> Delete(long id)
    {
        var response = await _gameApiClient.DeleteAccountProductHistory(id);

        return response.IsSuccessful;
    }
}
