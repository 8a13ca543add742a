using Zendavia.ApiClients;
using Zendavia.Models.Admins;
using Zendavia.Models.Stores;
using FeatureGame = Zendavia.Models.Admins.FeatureGame;
using MapsterMapper;

namespace Zendavia.Services.Admins;

/// <summary>
/// This is the featured game service, it allows for the setting of featured games in the store.
/// </summary>
public class FeaturedGameService : IFeaturedGameService
{
    private readonly IMapper _mapper;
    private readonly IAdminApiClient _adminApiClient;

    
    /// <summary>
    /// Initializes a new instance of the <see cref="FeaturedGameService"/> class.
    /// </summary>
    /// <param name="mapper">The mapper.</param>
    /// <param name="adminApiClient">The admin API client.</param>
    public FeaturedGameService(IMapper mapper, IAdminApiClient adminApiClient)
    {
        _mapper = mapper;
        _adminApiClient = adminApiClient;
    }


    /// <summary>
    /// Initializes the service.
    /// </summary>
    public async Task Initialize()
    {
        await GetFeaturedGamesAsync();
    }

    /// <summary>
    /// This searches for games to feature by the game's name.
    /// </summary>
    /// <param name="searchedGame">The game name to search by.</param>
    /// <returns>The list of possible games.</returns>
    public async Task<List<StoreGameSummary>> SearchGameByGameName(string searchedGame)
    {
        // A failed search and a search with no matches both return an empty list.
        var response = await _adminApiClient.SearchFeaturedGames(searchedGame);
        if (!response.IsSuccessful || response.Content is null)
            return [];

        return _mapper.Map<List<StoreGameSummary>>(response.Content);
    }

    /// <summary>
    /// The featured game zone on the admin page.
    /// </summary>
    /// <returns>The featured games.</returns>
    public async Task<List<FeatureGame>> GetFeaturedGamesAsync()
    {
        // A failed request gives an empty list, the same as having no featured games.
        var response = await _adminApiClient.GetFeaturedGames();
        if (!response.IsSuccessful || response.Content is null)
            return [];

        return _mapper.Map<List<FeatureGame>>(response.Content);
    }
}
