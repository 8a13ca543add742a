/*
 * Wraps admin API calls for Kollection lists and the games in each list, mapping models to DTOs
 * with IMapper. Reads return an empty list when the response fails or has no body, and the
 * paginated read copies paging data back into the caller's filter. Update, delete and game
 * creation return only whether the status code was a success. The optional isMobile flag is passed
 * to the client as given, including null.
 */
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using MapsterMapper;

namespace Zendavia.Services.Admins;
public class AdminKollectionListService : IAdminKollectionListService
{
    private readonly IMapper _mapper;
    private readonly IAdminApiClient _adminApiClient;

    public AdminKollectionListService(IMapper mapper,IAdminApiClient adminApiClient)
    {
        _mapper = mapper;
        _adminApiClient = adminApiClient;
    }

    public async Task<List<AdminKollectionList>> GetEnabledKollectionGames(bool? isMobile = null)
    {
        var response = await _adminApiClient.GetEnabledKollectionLists(isMobile);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        return _mapper.Map<List<AdminKollectionList>>(response.Content);
    }

    public async Task<List<AdminKollectionList>> GetKollectionLists(PaginationFilter paginationFilter, bool? isMobile = null)
    {
        // The caller's filter is mapped to the query type the API client takes. The original
        // object is kept so it can be updated below.
        var filter = _mapper.Map<PaginationQuery>(paginationFilter);
        var response = await _adminApiClient.GetKollectionLists(filter, isMobile);
        
            if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }
            
        // Reached only on success, so a failed call keeps the filter's previous paging values.
        paginationFilter.ApplyFrom(response.Content);
        return _mapper.Map<List<AdminKollectionList>>(response.Content.Items);
    }

    public async Task<List<AdminKollectionGame>> GetKollectionGames(long id)
    {
        var response = await _adminApiClient.GetKollectionGamesByList(id);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }
        return _mapper.Map<List<AdminKollectionGame>>(response.Content);
    }

    public async Task<AdminKollectionList> CreateList(AdminKollectionList list, bool isMobile = false)
    {
        var dto = _mapper.Map<CreateKollectionListDto>(list);
        var response = await _adminApiClient.CreateKollectionList(dto, isMobile);
        if (!response.IsSuccessful || response.Content == null)
        {
            // On failure a new list object with default values is returned instead of null, so
            // callers that only null-check will not see the failure.
            return new AdminKollectionList();
        }

        return response.Content;
    }
    public async Task<bool> CreateGames(List<AdminKollectionGame> games, long id)
    {
        var dto = _mapper.Map<List<CreateKollectionGameDto>>(games);
        // The games are sent as one batch for the list with the given id, and the result reflects
        // only the status code.
        var response = await _adminApiClient.CreateKollectionListGames(id, dto);
        return response.IsSuccessStatusCode;
        
    }

    public async Task<bool> UpdateKollectionLists(List<AdminKollectionList> lists)
    {
        var dto = _mapper.Map<List<KollectionListDto>>(lists);
        var response = await _adminApiClient.UpdateKollectionLists(dto);
        return response.IsSuccessStatusCode;
    }

    public async Task<bool> DeleteList(AdminKollectionList list)
    {
        var response = await _adminApiClient.DeleteKollectionList(list.Id);
        return response.IsSuccessStatusCode;
    }

    public async Task<int> GetTrendingKollectionExpectedGameCount()
    {
        var response = await _adminApiClient.GetTrendingKollectionExpectedGameCount();
        // A zero count and a failed call both yield 0, so callers cannot tell them apart. For
        // example, a successful response of 5 returns 5.
        if (!response.IsSuccessful || response.Content == 0)
        {
            return 0;
        }

        return response.Content;
    }
}
