/*
 * Reads and assigns Solrelio skins through the account skins API client, and Mapster maps the
 * response DTOs to SolrelioSkin models. Read failures become an empty list or null, while Create
 * and SetSolrelioSkin report only whether the status code was successful.
 */
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Zendavia.StateManagement;
using MapsterMapper;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

public class AccountSkinService : ZendaviaServiceBase, IAccountSkinService
{
    private readonly IMapper _mapper;
    private readonly IAccountSkinsApiClient _accountSkinsApiClient;
    private readonly IUserSession _userSession;

    public AccountSkinService(ILogger<AccountSkinService> logger, IMapper mapper, IAccountSkinsApiClient accountSkinsApiClient, IUserSession userSession) : base(logger)
    {
        _mapper = mapper;
        _accountSkinsApiClient = accountSkinsApiClient;
        _userSession = userSession;
    }

    public async Task<List<SolrelioSkin>> GetAll()
    {
        var response = await _accountSkinsApiClient.GetAll();
        if (!response.IsSuccessful || response.Content is null)
            return [];

        // A failure or empty content gives an empty list; otherwise the whole DTO list is mapped
        // in one call.
        return _mapper.Map<List<SolrelioSkin>>(response.Content);
    }

    /// <summary>
    /// Adds the skin to the account; no role is sent, unlike SetSolrelioSkin.
    /// </summary>
    public async Task<bool> Create(long solrelioSkinId)
    {
        var response = await _accountSkinsApiClient.Create(solrelioSkinId);

        return response.IsSuccessStatusCode;
    }

    public async Task<bool> SetSolrelioSkin(long solrelioSkinId)
    {
        // The skin is applied to whichever role the user session currently holds.
        var response = await _accountSkinsApiClient.SetSolrelioSkin(solrelioSkinId, _userSession.GetAccountRoleRequest());

        return response.IsSuccessStatusCode;
    }

    public async Task<SolrelioSkin> GetById(long? solrelioSkinId)
    {
        // A null id returns null at once, with no request sent.
        if (solrelioSkinId is null)
            return null;

        var response = await _accountSkinsApiClient.GetById(solrelioSkinId.Value);
        if (!response.IsSuccessful || response.Content is null)
            return null;

        return _mapper.Map<SolrelioSkin>(response.Content);
    }
}
