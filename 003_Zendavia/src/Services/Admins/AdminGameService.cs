/*
 * Wraps admin game searches, store game listing and featured-game saving around the admin API
 * client. Paged methods map a PaginationFilter to a PaginationQuery and call the API. They then
 * pass the paged response to the filter through ApplyFrom before mapping its Items to client
 * models. Failed calls or empty bodies return empty lists rather than throwing.
 */
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Models.Stores;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Stores;
using MapsterMapper;
using Refit;
using System.Linq.Expressions;

namespace Zendavia.Services.Admins;

public class AdminGameService : IAdminGameService
{
	private readonly IMapper _mapper;
	private readonly IAdminApiClient _adminApiClient;

	public AdminGameService(
		IMapper mapper,
		IAdminApiClient adminApiClient)
	{
		_mapper = mapper;
		_adminApiClient = adminApiClient;
	}

	public async Task<List<AdminGame>> Search(string name, PaginationFilter filter)
	{
		// A null filter is replaced by a local default of 6 items ordered by Id descending; it is
		// not returned, so a caller that passed null never sees what ApplyFrom sets on it.
		filter ??= new PaginationFilter
		{
			PageSize = 6,
			OrderByColumn = "Id",
			Ascending = false
		};

		var query = _mapper.Map<PaginationQuery>(filter);
		var response = await _adminApiClient.SearchGames(name, query);
		if (!response.IsSuccessful || response.Content == null)
			return [];

		filter.ApplyFrom(response.Content);
		return _mapper.Map<List<AdminGame>>(response.Content.Items);
	}

	public async Task<List<StoreGameSummary>> GetStoreGamesAsync()
	{
		var response = await _adminApiClient.GetStoreGames();
		if (!response.IsSuccessful || response.Content == null)
			return [];

		return _mapper.Map<List<StoreGameSummary>>(response.Content);
	}

	public async Task<bool> SaveFeaturedGamesAsync(CreateFeaturedGameDto[] featureGames)
	{
		var response = await _adminApiClient.SaveFeaturedGames(featureGames, 1, 1);
		return response.IsSuccessStatusCode;
	}

	public async Task<List<AdminGameSummary>> SearchSummary(string? search, PaginationFilter? paginationFilter, bool isMobile = false)
	{
		// With no filter, a null query goes to the API and the null-conditional call below skips
		// ApplyFrom.
		var query = paginationFilter == null
			? null
			: _mapper.Map<PaginationQuery>(paginationFilter);

		var response = await _adminApiClient.SearchGamesSummary(search, query, isMobile);
		if (!response.IsSuccessful || response.Content == null)
			return [];
		
		paginationFilter?.ApplyFrom(response.Content);
		return _mapper.Map<List<AdminGameSummary>>(response.Content.Items);
	}	
	
	public async Task<(List<AdminGame>, PaginationFilter)> GetProductsWithZendaviaExternalProducts(string? productName, PaginationFilter filter)
	{
		var paginatedQuery = new PaginationFilter
		{
			PageSize = 6,
			OrderByColumn = "Id",
			Ascending = false
		};

		// Unlike Search, the filter actually used, whether passed in or defaulted, is returned in
		// the tuple, on failure as well.
		filter ??= paginatedQuery;
		var query = _mapper.Map<PaginationQuery>(filter);
		var response = await _adminApiClient.GetProductsWithZendaviaExternalProducts(productName, query);
		if (!response.IsSuccessful || response.Content == null)
			return ([], filter);

		filter.ApplyFrom(response.Content);
		var mapped = _mapper.Map<List<AdminGame>>(response.Content.Items);
		return (mapped, filter);
	}	
}
