namespace Zendavia.Shared.Dtos.v1.Products;

/// <summary>
/// Answer to storing a game found through another launcher: the product it was stored as.
/// </summary>
public class StoreForeignGameResponseDto
{
    public long ProductId { get; set; }
}
