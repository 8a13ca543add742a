/*
 * Fetches, saves and deletes admin game filters through the admin API client, using Mapster to map
 * between client models and DTOs; each call stands alone and shares no state beyond the two
 * injected dependencies.
 */
using Zendavia.ApiClients;
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1.Admins;
using MapsterMapper;

namespace Zendavia.Services.Admins;

public class AdminGameFilterService : IAdminGameFilterService
{
	private readonly IMapper _mapper;
	private readonly IAdminApiClient _adminApiClient;

	public AdminGameFilterService(
		IMapper mapper,
		IAdminApiClient adminApiClient)
	{
		_mapper = mapper;
		_adminApiClient = adminApiClient;
	}

	public async Task<List<AdminGameFilter>> GetAdminGameFiltersAsync()
	{
		var response = await _adminApiClient.GetAdminGameFilters();
		// A failed call and a successful call with no body both give an empty list, so callers
		// cannot tell them apart.
		if (!response.IsSuccessful || response.Content == null)
			return [];

		return _mapper.Map<List<AdminGameFilter>>(response.Content);
	}

	public async Task<AdminGameFilter?> SaveAdminFilterAsync(AdminGameFilter entity)
	{
		var dto = _mapper.Map<AdminGameFilterDto>(entity);
		var response = await _adminApiClient.SaveAdminGameFilter(dto);
		
		// Null means either the save failed or the response had no body; on success the result is
		// a fresh mapping of the server's copy, not the entity passed in.
		if (!response.IsSuccessful || response.Content == null)
			return null;

		return _mapper.Map<AdminGameFilter>(response.Content);
	}

	public async Task<bool> DeleteAdminFilterAsync(AdminGameFilter entity)
	{
		var response = await _adminApiClient.DeleteAdminGameFilter(entity.Id);
		return response.IsSuccessStatusCode;
	}
}
