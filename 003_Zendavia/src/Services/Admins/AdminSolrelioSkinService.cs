/*
 * Reads and edits Solrelio skins through the admin API client, passing DTOs through without
 * mapping. Unlike the other admin services, failures throw: a non-success status raises Refit's
 * ApiException through EnsureSuccessStatusCodeAsync, and a missing body raises
 * InvalidOperationException. Each response is disposed by its using declaration.
 */
using Zendavia.ApiClients;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Refit;

namespace Zendavia.Services.Admins;

public sealed class AdminSolrelioSkinService : IAdminSolrelioSkinService
{
    private readonly IAdminApiClient _client;

    public AdminSolrelioSkinService(IAdminApiClient client)
    {
        _client = client;
    }

    public async Task<IReadOnlyList<SolrelioSkinDto>> GetAllAsync()
    {
        using var response = await _client.GetAll();
        await response.EnsureSuccessStatusCodeAsync();
        return response.Content ?? throw new InvalidOperationException("The server returned no skin list.");
    }

    public async Task<SolrelioSkinDto> UpdateSettingsAsync(long id, long priority, DateTime startDate, DateTime endDate)
    {
        // Validated before any request is sent. Equal dates also throw, for example when start and
        // end are the same instant.
        if (endDate <= startDate)
        {
            throw new ArgumentException("End date must be after start date.", nameof(endDate));
        }

        using var currentResponse = await _client.GetById(id);
        await currentResponse.EnsureSuccessStatusCodeAsync();
        var current = currentResponse.Content ?? throw new InvalidOperationException("The server returned no skin.");
        // Name, Description and AppThemes are copied from the fetched skin, so the update changes
        // only the priority and the dates.
        using var response = await _client.Update(id, new UpdateSolrelioSkinDto
        {
            Name = current.Name,
            Description = current.Description,
            AppThemes = current.AppThemes,
            Priority = priority,
            StartDate = startDate,
            EndDate = endDate
        });
        await response.EnsureSuccessStatusCodeAsync();
        return response.Content ?? throw new InvalidOperationException("The server returned no skin.");
    }
}
