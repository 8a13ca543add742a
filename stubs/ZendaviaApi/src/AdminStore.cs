// Stands in for the Zendavia backend's admin console tables: what seed.json starts with (gaming key
// features, prospective products, the trailer review queue, product links) and what starts empty
// (suggested games, admin game filters, build uploads); and the reseed that puts the whole
// store back to seed.json.
using System.Reflection;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.ProductLinks;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;

namespace ZendaviaApi;

public sealed partial class Seed
{
    public List<AdminGamingKeyFeatureDto> GamingKeyFeatures { get; set; } = [];
    /// <summary>Products found on other stores, waiting for an admin to accept or deny them.</summary>
    public List<AdminProspectiveExternalProductDto> ProspectiveProducts { get; set; } = [];
    public List<AdminProspectiveExternalProviderProductDto> ProspectiveProviderProducts { get; set; } = [];
    /// <summary>The trailer review queue: the source trailers and their renders (each render names its source by id).</summary>
    public List<AdminReframeSourceDto> ReframeSources { get; set; } = [];
    public List<AdminReframeRenderDto> ReframeRenders { get; set; } = [];
    /// <summary>The product links the store starts with, by product id.</summary>
    public Dictionary<long, List<AdminProductLinkResponse>> ProductLinks { get; set; } = [];
}

/// <summary>A product build's upload: the token its upload address carries, and the bytes once uploaded.</summary>
public sealed class BuildUpload
{
    public required string Token { get; set; }
    public byte[]? Bytes { get; set; }
}

public sealed partial class Store
{
    public List<CreateSuggestedGameDto> SuggestedGames { get; } = [];
    public List<AdminGameFilterDto> AdminGameFilters { get; } = [];
    /// <summary>Product links by product id.</summary>
    public Dictionary<long, List<AdminProductLinkResponse>> ProductLinks { get; } = [];
    /// <summary>Build uploads by product build id.</summary>
    public Dictionary<long, BuildUpload> BuildUploads { get; } = [];

    /// <summary>
    /// Puts the store back to a fresh one's state: every field (each table, the seed, the id
    /// counter) but the gate, which callers hold while this runs. Sessions go too: the accounts
    /// they named are gone.
    /// </summary>
    public void ResetTo(Store fresh)
    {
        foreach (var field in typeof(Store).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            if (field.Name != $"<{nameof(Gate)}>k__BackingField")
                field.SetValue(this, field.GetValue(fresh));
    }
}
