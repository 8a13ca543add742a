/*
 * Forwards admin requests about premade Kai queries to IAdminApiClient and converts between local
 * models and DTOs through Mapster's IMapper. Each method sends one request. Reads return an empty
 * list or null when the response is unsuccessful or has no body, and update and delete return the
 * status check as a bool. The paginated read also writes the server's paging data back into the
 * caller's PaginationFilter, and both list reads sort by SortOrder on the client.
 */
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Mapster;
using MapsterMapper;
using Refit;

namespace Zendavia.Services.Admins;
public class AdminKaiService : IAdminKaiService
{
    private readonly IMapper _mapper;
    private readonly IAdminApiClient _adminApiClient;

    public AdminKaiService(IMapper mapper,IAdminApiClient adminApiClient)
    {
        _mapper = mapper;
        _adminApiClient = adminApiClient;
    }
    public async Task<List<AdminKaiQuery>> GetKaiQueries(PaginationFilter paginationFilter, string queryType,DateTime? minDate = null, DateTime? maxDate = null)
    {
        var filter = _mapper.Map<PaginationQuery>(paginationFilter);
        var response = await _adminApiClient.GetKaiQueries(filter, queryType, minDate, maxDate);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }
        // Runs only after a successful response, so a failed call leaves the caller's filter
        // untouched.
        paginationFilter.ApplyFrom(response.Content);
        
        // LINQ OrderBy is stable, so items that share a SortOrder keep the order the server sent.
        return _mapper
            .Map<List<AdminKaiQuery>>(response.Content.Items)
            .OrderBy(a=>a.SortOrder)
            .ToList();
    }

    public async Task<List<AdminKaiQuery>> GetEnabledQueries(string queryType)
    {
        var response = await _adminApiClient.GetEnabledKaiQueries(queryType);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }
        
        return _mapper
            .Map<List<AdminKaiQuery>>(response.Content)
            .OrderBy(a=>a.SortOrder)
            .ToList();
    }

    public async Task<AdminKaiQuery> GetKaiQuery(AdminKaiQuery entity)
    {
        var response = await _adminApiClient.GetKaiQuery(entity.Id);
        if (!response.IsSuccessful || response.Content == null)
        {
            // A failed or empty response is signalled by null rather than an exception, so callers
            // must check for it.
            return null;
        }
        
        return _mapper.Map<AdminKaiQuery>(response.Content);
    }
    public async Task<AdminKaiQuery> CreateQuery(AdminKaiQuery entity)
    {
        var dto = _mapper.Map<CreatePremadeKaiQueryDto>(entity);
        var response = await _adminApiClient.CreateKaiQuery(dto);
        if (!response.IsSuccessful || response.Content == null)
        {
            // On failure the unchanged input is returned, so a null check cannot detect failure.
            // On success the body is returned as is, without going through the mapper.
            return entity;
        }
        return response.Content;
    }

    public async Task<AdminKaiQuery> UploadImage(AdminKaiQuery entity, FileUpload upload)
    {
        using var stream = new MemoryStream(upload.File);

        var streamPart = new StreamPart(stream,"FileName");

        // This check comes after the stream is created. A missing type returns null without
        // calling the API, and the using declaration still disposes the stream.
        if (upload.Type == null)
        {
            return null;
        }
        
        var uploadResponse = await _adminApiClient.UploadKaiQueryImage(entity.Id,streamPart, upload.Type);
        
        if (!uploadResponse.IsSuccessful || uploadResponse.Content == null)
        {
            return null;
        }
        
        // Mutates the passed entity, so the caller's object also receives the stored file name.
        entity.Image = uploadResponse.Content.FileName;
        
        return entity;
    }

    public async Task<bool> UpdateKaiQueries(List<AdminKaiQuery> entity)
    {
        var dto = _mapper.Map<List<UpdatePremadeKaiQueryDto>>(entity);
        var response = await _adminApiClient.UpdateKaiQueries(dto);
        return response.IsSuccessStatusCode;
    }
    

    public async Task<bool> DeleteQuery(AdminKaiQuery entity)
    {
        var response = await _adminApiClient.DeleteKaiQuery(entity.Id);
        return response.IsSuccessStatusCode;
    }
}
