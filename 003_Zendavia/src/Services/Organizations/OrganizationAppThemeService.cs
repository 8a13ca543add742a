/*
 * Lists and creates organization app themes through the organizations API client and maps the
 * returned DTOs to OrganizationAppTheme models. Both methods report failure through their return
 * value, as an empty list or as false.
 */
using MapsterMapper;
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Organizations;

namespace Zendavia.Services.Organizations;

public class OrganizationAppThemeService : ZendaviaServiceBase, IOrganizationAppThemeService
{
    private readonly IMapper _mapper;
    private readonly IOrganizationsApiClient _organizationsApiClient;

    public OrganizationAppThemeService(
        ILogger<OrganizationAppThemeService> logger,
        IMapper mapper,
        IOrganizationsApiClient organizationsApiClient)
        : base(logger)
    {
        _mapper = mapper;
        _organizationsApiClient = organizationsApiClient;
    }

    public async Task<List<OrganizationAppTheme>> GetAll()
    {
        var response = await _organizationsApiClient.GetOrganizationAppThemes();

        if (!response.IsSuccessful || response.Content is null)
            return new List<OrganizationAppTheme>();

        return _mapper.Map<List<OrganizationAppTheme>>(response.Content);
    }

    public async Task<bool> Create(OrganizationAppThemeDto dto)
    {
        var response = await _organizationsApiClient.CreateOrganizationAppTheme(dto);
        // Only the status code is checked; no body is read, so the created theme is not returned
        // to the caller.
        return response.IsSuccessStatusCode;
    }
}
