/*
 * Lists, reads, creates and deletes account role integrations through the accounts API client,
 * each one keyed by an integration type string. Every call attaches the account role request taken
 * from the user session, so the results depend on which role the session currently holds.
 */
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.StateManagement;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

public class AccountRoleIntegrationService : ZendaviaServiceBase, IAccountRoleIntegrationService
{
    private readonly IAccountsApiClient _accountsApiClient;
    private readonly IUserSession _userSession;

    public AccountRoleIntegrationService(IAccountsApiClient accountsApiClient, ILogger<AccountRoleIntegrationService> logger, IUserSession userSession) : base(logger)
    {
        _accountsApiClient = accountsApiClient;
        _userSession = userSession;
    }

    public async Task<List<AccountRoleIntegration>> GetAll()
    {
        var response = await _accountsApiClient.GetAccountRoleIntegrations(_userSession.GetAccountRoleRequest());
        // A failure or a missing body gives an empty list rather than null, so callers can
        // enumerate the result directly.
        if (!response.IsSuccessful || response.Content is null)
            return [];

        return response.Content;
    }

    public async Task<AccountRoleIntegration> Get(string integrationtype)
    {
        var response = await _accountsApiClient.GetAccountRoleIntegration(integrationtype, _userSession.GetAccountRoleRequest());

        // Unlike GetAll, no status check is made here; the result is the response content as
        // received.
        return response.Content;
    }

    public async Task<CreateAccountRoleIntegrationResponseDto> Create(string integrationtype)
    {
        var response = await _accountsApiClient.CreateAccountRoleIntegration(integrationtype, _userSession.GetAccountRoleRequest());

        return response.Content;
    }

    public async Task<bool> Delete(string integrationtype)
    {
        var response = await _accountsApiClient.DeleteAccountRoleIntegration(integrationtype, _userSession.GetAccountRoleRequest());

        return response.IsSuccessful;
    }
}
