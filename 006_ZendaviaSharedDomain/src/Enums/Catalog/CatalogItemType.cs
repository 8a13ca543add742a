namespace Zendavia.Shared.Domain.Enums.Catalog;

/// <summary>
/// Numbers differ from PurchaseProductType; ZendaviaSkin is 2 in both, but Game is not.
/// </summary>
public enum CatalogItemType
{
    Feature = 1,
    ZendaviaSkin = 2,
    Game = 3
}
