/*
 * Purchasable product types; converting to CatalogItemType by number would turn Game (1) into
 * Feature.
 */
namespace Zendavia.Shared.Domain.Enums.Catalog;

public enum PurchaseProductType
{
    Game = 1,
    ZendaviaSkin = 2
}
