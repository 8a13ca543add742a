/*
 * Wraps admin API calls for a three-level hierarchy: Kollection sets, the kollections inside a
 * set, and the games inside a kollection, addressed first by set id and then by kollection id.
 * Models are mapped to request DTOs, and responses are mapped back to models, through IMapper.
 * Most reads return an empty list or null on a failed or empty response, but the platform lookup
 * throws. Paginated reads copy paging data back into the caller's PaginationFilter. Update and
 * delete methods return a bool, some taken from IsSuccessful and some from IsSuccessStatusCode.
 */
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Models.Admins.KollectionSets;
using Zendavia.Models.Kollections;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.GamingEvents;
using MapsterMapper;
using Refit;

namespace Zendavia.Services.Admins;

public class AdminKollectionSetService : IAdminKollectionSetService
{
    private readonly IMapper _mapper;
    private readonly IAdminApiClient _adminApiClient;

    public AdminKollectionSetService(IMapper mapper,IAdminApiClient adminApiClient)
    {
        _mapper = mapper;
        _adminApiClient = adminApiClient;
    }


    /// <summary>
    /// Maps into the KollectionSet model rather than an admin model, and returns null when the
    /// response fails or has no body.
    /// </summary>
    public async Task<KollectionSet> GetKollectionSetPreview(long kollectionSetId)
    {
        var response = await _adminApiClient.GetKollectionSetPreview(kollectionSetId);
        
        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }
        return _mapper.Map<KollectionSet>(response.Content);
    }
    
    public async Task<List<AdminKollectionSet>> GetEnabledKollectionSets(bool? isMobile = null)
    {
        var response = await _adminApiClient.GetEnabledKollectionSets(isMobile);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }
        return _mapper.Map<List<AdminKollectionSet>>(response.Content);
    }

    /// <summary>
    /// Unlike the other reads, a failure here throws InvalidOperationException instead of returning
    /// an empty list, so callers must catch it.
    /// </summary>
    public async Task<List<AdminKollectionSet>> GetKollectionSetsForPlatform(bool isMobile)
    {
        var response = await _adminApiClient.GetKollectionSetsForPlatform(isMobile);
        if (!response.IsSuccessful || response.Content == null)
        {
            throw new InvalidOperationException("Could not load Kollection Set choices for the requested platform.");
        }

        return _mapper.Map<List<AdminKollectionSet>>(response.Content);
    }

    public async Task<List<AdminKollectionSet>> GetKollectionSetsPaginated(PaginationFilter paginationFilter, bool? isMobile = null)
    {
        var filter = _mapper.Map<PaginationQuery>(paginationFilter);
        var response = await _adminApiClient.GetKollectionSetsPaginated(filter, isMobile);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }
        // Reached only on success, so a failed call leaves the caller's paging values unchanged.
        paginationFilter.ApplyFrom(response.Content);
        return _mapper.Map<List<AdminKollectionSet>>(response.Content.Items);
    }

    public async Task<AdminKollectionSet> CreateKollectionSet(AdminKollectionSet set)
    {
        var dto = _mapper.Map<AdminKollectionSetRequest>(set);
        var response = await _adminApiClient.CreateKollectionSet(dto);
        if (!response.IsSuccessful || response.Content == null)
        {
            // Null signals failure. On success the returned set is mapped from the response, so
            // the caller gets the server's version rather than the input object.
            return null;
        }

        return _mapper.Map<AdminKollectionSet>(response.Content);
    }

    public async Task<bool> UpdateKollectionSets(List<AdminKollectionSet> sets)
    {
        var dto = _mapper.Map<List<AdminKollectionSetRequest>>(sets);
        var response = await _adminApiClient.UpdateKollectionSets(dto);
        return response.IsSuccessful;
    }

    public async Task<bool> DeleteKollectionSet(AdminKollectionSet set)
    {
        var response = await _adminApiClient.DeleteKollectionSet(set.Id);
        return response.IsSuccessful;
    }

    public async Task<AdminKollectionSet> UploadBanner(AdminKollectionSet set, FileUpload upload)
    {
        using var stream = new MemoryStream(upload.File);
        var streamPart = new StreamPart(stream, "FileName");

        // This check comes after the stream is built. Without a type the method returns null and
        // makes no request, and the using declaration still disposes the stream.
        if (upload.Type == null)
        {
            return null;
        }
        
        var response = await _adminApiClient.UploadKollectionSetBanner(set.Id, streamPart,upload.Type);
        
        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        // Mutates the passed set, so the caller's object holds the stored file name as its
        // BannerUrl.
        set.BannerUrl = response.Content.FileName;
        return set;
    }

    public async Task<List<AdminKollection>> GetEnabledKollections(long kollectionSetId)
    {
        var response = await _adminApiClient.GetEnabledKollections(kollectionSetId);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }
        return _mapper.Map<List<AdminKollection>>(response.Content);
    }

    public async Task<List<AdminKollection>> GetKollectionsPaginated(long kollectionSetId, PaginationFilter paginationFilter)
    {
        var filter = _mapper.Map<PaginationQuery>(paginationFilter);
        // Pages are fetched within one set: the set id scopes the query and the filter selects the
        // page.
        var response = await _adminApiClient.GetKollectionsPaginated(kollectionSetId, filter);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }
        paginationFilter.ApplyFrom(response.Content);
        return _mapper.Map<List<AdminKollection>>(response.Content.Items);
    }

    public async Task<AdminKollection> CreateKollection(long kollectionSetId, AdminKollection kollection)
    {
        var dto = _mapper.Map<AdminKollectionRequest>(kollection);
        var response = await _adminApiClient.CreateKollection(kollectionSetId, dto);
        if (!response.IsSuccessful || response.Content == null)
        {
            // Null signals a failed or empty response. Otherwise the created kollection is mapped
            // from the response.
            return null;
        }
        return _mapper.Map<AdminKollection>(response.Content);
    }

    public async Task<bool> UpdateKollections(long kollectionSetId, List<AdminKollection> kollections)
    {
        var dto = _mapper.Map<List<AdminKollectionRequest>>(kollections);
        // The whole list is sent as one batch under the set id, and the result is only the success
        // flag, with no body read.
        var response = await _adminApiClient.UpdateKollections(kollectionSetId, dto);
        return response.IsSuccessful;
    }

    public async Task<bool> DeleteKollection(long kollectionSetId, AdminKollection kollection)
    {
        var response = await _adminApiClient.DeleteKollection(kollectionSetId, kollection.Id);
        return response.IsSuccessStatusCode;
    }
    public async Task<List<AdminKollectionGame>> GetKollectionGames(long kollectionId)
    {
        // Takes a kollection id, not a set id, because games sit one level below kollections.
        var response = await _adminApiClient.GetKollectionGames(kollectionId);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }
        return _mapper.Map<List<AdminKollectionGame>>(response.Content);
    }

    public async Task<bool> CreateKollectionGames(long kollectionId, List<AdminKollectionGame> games)
    {
        var dto = _mapper.Map<List<CreateKollectionGameDto>>(games);
        var response = await _adminApiClient.CreateKollectionGames(kollectionId, dto);
        return response.IsSuccessStatusCode;
    }
}
