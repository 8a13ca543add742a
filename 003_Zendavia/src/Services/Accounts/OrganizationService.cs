using Zendavia.ApiClients;
using Zendavia.Models.Stores;
using Zendavia.Services.Abstractions;
using Zendavia.Services.StateManagement;
using Zendavia.Windowing;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

/// <summary>
/// Reads store organizations; picking one opens its shell in a window of its own, keyed by the
/// organization id. Failed or empty API responses give null or empty lists.
/// </summary>
public class OrganizationService : ZendaviaServiceBase, IOrganizationService
{
    private readonly IMapper _mapper;
    private readonly IOrganizationsApiClient _organizationsApiClient;
    private readonly IShellManagementService _shellManagementService;

    public OrganizationService(
        ILogger<OrganizationService> logger,
        IMapper mapper,
        IOrganizationsApiClient organizationsApiClient,
        IShellManagementService shellManagementService) : base(logger)
    {
        _mapper = mapper;
        _organizationsApiClient = organizationsApiClient;
        _shellManagementService = shellManagementService;
    }

    public async Task<StoreOrganization?> Get(long organizationId)
    {
        var response = await _organizationsApiClient.Get(organizationId);
        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return _mapper.Map<StoreOrganization>(response.Content);
    }

    public async Task<List<StoreOrganization>> GetFavorited()
    {
        var response = await _organizationsApiClient.GetFavorited();
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        return _mapper.Map<List<StoreOrganization>>(response.Content);
    }

    public async Task<List<StoreOrganization>> GetOrganizations()
    {
        var response = await _organizationsApiClient.GetOrganizations(true);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        return _mapper.Map<List<StoreOrganization>>(response.Content.ToList());
    }

    /// <summary>
    /// A url opens the QUARORIO shell on that address; otherwise the organization's own shell
    /// opens. An organization already open in a window is brought forward.
    /// </summary>
    public Task Select(StoreOrganization storeOrganization, long identifier, string? url = null)
    {
        _logger.LogInformation("Organization {OrganizationId} selected from window {Identifier}", storeOrganization.Id, identifier);

        if (!string.IsNullOrEmpty(url))
        {
            _shellManagementService.OpenShell<Shells.QUARORIO.AppShell>(storeOrganization.Id, ZendaviaWindowType.SecondaryApp, launchUrl: url);
        }
        else
        {
            _shellManagementService.OpenShell<Shells.Organizations.AppShell>(storeOrganization.Id, ZendaviaWindowType.SecondaryApp);
        }

        return Task.CompletedTask;
    }
}
