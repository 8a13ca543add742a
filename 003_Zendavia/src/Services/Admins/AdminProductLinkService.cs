/*
 * Wraps admin API calls for links attached to a product, addressed by the product id and, for
 * update and delete, also by the link id. Entities are mapped to AdminProductLinkRequest for
 * writes, and responses are mapped back for reads. Reading all returns an empty list on failure,
 * creating returns null, and update and delete return only IsSuccessful.
 */
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Models.Admins.ProductLinks;
using Zendavia.Shared.Dtos.v1.Admins.ProductLinks;
using MapsterMapper;

namespace Zendavia.Services.Admins;
public class AdminProductLinkService : IAdminProductLinkService
{
    private readonly IMapper _mapper;
    private readonly IAdminApiClient _adminApiClient;

    public AdminProductLinkService(IMapper mapper,IAdminApiClient adminApiClient)
    {
        _mapper = mapper;
        _adminApiClient = adminApiClient;
    }
    
    public async Task<List<AdminProductLink>> GetAll(long productId)
    {
        var response = await _adminApiClient.GetProductLinks(productId);
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        return _mapper.Map<List<AdminProductLink>>(response.Content);
    }

    public async Task<AdminProductLink> Create(long productId, AdminProductLink entity)
    {
        var request = _mapper.Map<AdminProductLinkRequest>(entity);
        var response = await _adminApiClient.CreateProductLink(productId, request);
        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return _mapper.Map<AdminProductLink>(response.Content);
    }

    /// <summary>
    /// The product id and link id are passed separately from the entity, which supplies only the
    /// mapped request body.
    /// </summary>
    public async Task<bool> Update(long productId, long id, AdminProductLink entity)
    {
        var request = _mapper.Map<AdminProductLinkRequest>(entity);
        var response = await _adminApiClient.UpdateProductLink(productId, id, request);
        return response.IsSuccessful;
    }

    public async Task<bool> Delete(long productId, long id)
    {
        var response = await _adminApiClient.DeleteProductLink(productId, id);
        return response.IsSuccessful;
    }
}
