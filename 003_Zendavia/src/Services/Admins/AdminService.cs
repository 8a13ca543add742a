using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Windowing;
using MapsterMapper;

namespace Zendavia.Services.Admins;

/// <summary>
/// This is the administration service, it allows for the administing of the store.
/// </summary>
public class AdminService : IAdminService
{
    private readonly IMapper _mapper;
    private readonly IAdminApiClient _adminApiClient;
    private readonly IWindowRegistry<ZendaviaWindow> _windowRegistry;


    /// <summary>
    /// Initializes a new instance of the <see cref="AdminService"/> class.
    /// </summary>
    /// <param name="mapper">The mapper.</param>
    /// <param name="adminApiClient">The admin API client.</param>
    /// <param name="windowRegistry">The window registry, used to find the main window when closing it.</param>
    public AdminService(IMapper mapper, IAdminApiClient adminApiClient, IWindowRegistry<ZendaviaWindow> windowRegistry)
    {
        _mapper = mapper;
        _adminApiClient = adminApiClient;
        _windowRegistry = windowRegistry;
    }

    /// <summary>
    /// This updates the visibility request with the given updated status.
    /// </summary>
    /// <param name="visibilityRequest">The visibility request to update.</param>
    /// <returns>If the response is successful or not.</returns>
    public async Task<bool> UpdateVisibilityRequest(VisibilityRequest visibilityRequest)
    {
        // The request's own Id picks the route, and the whole object is sent as the body.
        var response = await _adminApiClient.UpdateVisibilityRequest(visibilityRequest.Id, visibilityRequest);
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// This reseeds the database.
    /// </summary>
    public async Task ReseedDatabase()
    {
        // On a failed reseed nothing else happens and the caller gets no signal of failure.
        var response = await _adminApiClient.ReseedDatabase();
        if (!response.IsSuccessStatusCode)
            return;

        // After a successful reseed the main window is closed, so any state held in it is not
        // kept; with no registered main window the app stays open.
        var window = _windowRegistry.Main;
        if (window is not null)
            App.Current?.CloseWindow(window);
    }
}
