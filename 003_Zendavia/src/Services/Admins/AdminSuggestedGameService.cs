using Zendavia.ApiClients;
using Zendavia.Models.Admins;
using MapsterMapper;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Services.Admins;

/// <summary>
/// This is the suggest game service, it allows for the suggestion of games to the admin.
/// </summary>
public class AdminSuggestedGameService : IAdminSuggestedGameService
{
    private readonly IMapper _mapper;
    private readonly IAdminApiClient _adminApiClient;


    /// <summary>
    /// Initializes a new instance of the <see cref="AdminSuggestedGameService"/> class.
    /// </summary>
    /// <param name="mapper">The mapper.</param>
    /// <param name="adminApiClient">The admin API client.</param>
    public AdminSuggestedGameService(IMapper mapper, IAdminApiClient adminApiClient)
    {
        _mapper = mapper;
        _adminApiClient = adminApiClient;
    }


    /// <summary>
    /// This gets the suggested games.
    /// </summary>
    /// <returns>The list of suggested games.</returns>
    public async Task<List<AdminSuggestedGame>> Get()
    {
        // A failed call and an empty list of suggestions both return an empty list.
        var response = await _adminApiClient.GetSuggestedGames();
        if (!response.IsSuccessful || response.Content is null)
            return [];

        return _mapper.Map<List<AdminSuggestedGame>>(response.Content);
    }

    /// <summary>
    /// This adds new games to suggest.
    /// </summary>
    /// <param name="entity">The entity to add.</param>
    /// <returns>If the endpoint is successful or not.</returns>
    public async Task<List<AdminSuggestedGame>> Create(List<AdminSuggestedGame> entity)
    {
        // All entries go in one request; the result is what the server returns after creating
        // them, not the input list.
        var request = _mapper.Map<List<CreateSuggestedGameDto>>(entity);
        var response = await _adminApiClient.CreateSuggestedGames(request);
        // On failure an empty list is returned, so callers cannot tell a rejected batch from one
        // that created nothing.
        if (!response.IsSuccessful || response.Content is null)
            return [];

        return _mapper.Map<List<AdminSuggestedGame>>(response.Content);
    }
}
