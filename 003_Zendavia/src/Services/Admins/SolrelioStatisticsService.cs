using Zendavia.ApiClients;
using Zendavia.Shared.Dtos.v1.Admins;

namespace Zendavia.Services.Admins;

/// <summary>
/// This is the implementation of the <see cref="ISolrelioStatisticsService"/> interface,
/// it represents the statistics counts service.
/// </summary>
public class SolrelioStatisticsService : ISolrelioStatisticsService
{
    private readonly IAdminApiClient _adminApiClient;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="SolrelioStatisticsService"/> class.
    /// </summary>
    /// <param name="adminApiClient">The admin API client.</param>
    public SolrelioStatisticsService(IAdminApiClient adminApiClient)
    {
        _adminApiClient = adminApiClient;
    }
    
    /// <summary>
    /// This gets the counts.
    /// </summary>
    /// <returns>The counts.</returns>
    public async Task<SolrelioStatisticsDto> GetCounts()
    {
        // Callers get null on a non-success status despite the non-nullable return type, and must
        // check for it.
        var response = await _adminApiClient.GetSolrelioStatistics();
        if (!response.IsSuccessStatusCode)
            return null!;
        // A successful response with no body also gives null here.
        return response.Content!;
    }
}
