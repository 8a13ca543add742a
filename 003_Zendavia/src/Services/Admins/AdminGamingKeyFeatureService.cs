/*
 * Reads gaming key features one page at a time and sends batched edits back through the admin API
 * client, using Mapster to map models to DTOs.
 */
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using MapsterMapper;

namespace Zendavia.Services.Admins;

public class AdminGamingKeyFeatureService : IAdminGamingKeyFeatureService
{
	private readonly IMapper _mapper;
	private readonly IAdminApiClient _adminApiClient;

	public AdminGamingKeyFeatureService(
		IMapper mapper,
		IAdminApiClient adminApiClient)
	{
		_mapper = mapper;
		_adminApiClient = adminApiClient;
	}

	public async Task<List<AdminGamingKeyFeature>> GetPaginated(PaginationFilter paginationFilter)
	{
		var query = _mapper.Map<PaginationQuery>(paginationFilter);
		var response = await _adminApiClient.GetPaginatedGamingKeyFeatures(query);
		if (!response.IsSuccessful || response.Content == null)
			return [];

		// ApplyFrom runs on the same filter object the caller passed, so whatever paging values it
		// sets are visible to the caller; on failure the filter is left untouched.
		paginationFilter.ApplyFrom(response.Content);
		return _mapper.Map<List<AdminGamingKeyFeature>>(response.Content.Items);
	}

	public async Task<bool> BatchUpdate(List<AdminGamingKeyFeature> updates)
	{
		var dtos = _mapper.Map<List<AdminUpdateGamingKeyFeatureDto>>(updates);
		// The whole list goes in one request, so the single returned flag covers all updates
		// together.
		var response = await _adminApiClient.BatchUpdateGamingKeyFeatures(dtos);
		return response.IsSuccessStatusCode;
	}
}
