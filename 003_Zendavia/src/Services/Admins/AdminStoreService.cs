/*
 * Saves, deletes and previews admin store game filters through the admin API client. Each call
 * converts a GameFilterViewModel to its DTO, and the games that come back are mapped to
 * StoreGameSummary models.
 */
using Zendavia.ApiClients;
using Zendavia.Models.Stores;
using Zendavia.ViewModels;
using MapsterMapper;

namespace Zendavia.Services.Admins;

public class AdminStoreService : IAdminStoreService
{
    private readonly IMapper _mapper;
    private readonly IAdminApiClient _adminApiClient;

    public AdminStoreService(IMapper mapper, IAdminApiClient adminApiClient)
    {
        _mapper = mapper;
        _adminApiClient = adminApiClient;
    }

    public async Task<Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto> SaveStoreFilterAsync(GameFilterViewModel entity)
    {
        var filter = entity.ToDto();
        // The view model's id is assigned to the DTO after conversion, so the request carries the
        // filter's identity.
        filter.Id = entity.Id;
        var response = await _adminApiClient.SaveStoreFilter(filter);
        // A failed save and an empty body both return null.
        return response.IsSuccessful && response.Content is not null ? response.Content : null;
    }

    public async Task<bool> DeleteStoreFilterAsync(GameFilterViewModel filter)
    {
        var response = await _adminApiClient.DeleteStoreFilter(filter.Id);

        return response.IsSuccessStatusCode;
    }

    public async Task<List<StoreGameSummary>> GetFilteredGamesAsync(GameFilterViewModel entity)
    {
        var filter = entity.ToDto();
        filter.Id = entity.Id;
        var response = await _adminApiClient.GetFilteredGames(filter);
        // A failure or empty content gives an empty list rather than null.
        if (!response.IsSuccessful || response.Content is null)
            return [];

        return _mapper.Map<List<StoreGameSummary>>(response.Content);
    }
}
