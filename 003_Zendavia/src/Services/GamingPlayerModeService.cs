/*
 * Requests the gaming player modes from the public API. The service holds no state beyond its
 * injected mapper and client.
 */
using Zendavia.ApiClients;
using Zendavia.Clients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace Zendavia.Services;

public class GamingPlayerModeService : ZendaviaServiceBase, IGamingPlayerModeService
{
    private readonly IMapper _mapper;
    private readonly IPublicApiClient _publicApiClient;

    public GamingPlayerModeService(
        ILogger<GamingPlayerModeService> logger,
        IMapper mapper,
        IPublicApiClient publicApiClient
        ) : base(logger)
    {
        _mapper = mapper;
        _publicApiClient = publicApiClient;
    }

    /// <summary>
    /// Exceptions from the client reach the caller, while a failed or empty response simply ends
    /// the task.
    /// </summary>
    public async Task GetAll()
    {

        //Request 
        var response = await _publicApiClient.GetPlayerModes();

        //Check
        if (!response.IsSuccessful || response.Content == null)
            return;

        var count = response.Content.Count;

        
    }

}
