/*
 * Reads the public list of gaming player modes. On success the response content is returned
 * unchanged. A failed call or an empty body gives an empty list, so callers never receive null
 * from here.
 */
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public class PlayerModeService : ZendaviaServiceBase, IPlayerModeService
{
    private readonly IPublicApiClient _publicApiClient;

    public PlayerModeService(
        ILogger<PlayerModeService> logger,
        IPublicApiClient publicApiClient
        ) : base(logger)
    {
        _publicApiClient = publicApiClient;
    }

    public async Task<List<GamingPlayerMode>> Get()
    {
        var response = await _publicApiClient.GetPlayerModes();

        if (!response.IsSuccessful || response.Content == null)
            return [];

        return response.Content;
    }
}
