namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

/// <summary>
/// One place a game can be had from (a store or launcher), named by its source's internal name.
/// </summary>
public class InventoryGameSourceDto
{
    public long ProductId { get; set; }
    public string InternalName { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public DateTime? ReleaseDateUtc { get; set; }
    public string ExternalId { get; set; } = string.Empty;
    public string? LocalId { get; set; }
    public bool Playable { get; set; }
    public string StorePageUrl { get; set; } = string.Empty;
    public long? BuildId { get; set; }
}
