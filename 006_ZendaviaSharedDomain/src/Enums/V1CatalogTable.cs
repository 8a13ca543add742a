/*
 * V1 catalog tables as ids 1 to 4.
 */
namespace Zendavia.Shared.Domain.Enums;

public enum V1CatalogTable
{
    ExternalProducts = 1,
    ExternalProviderProducts = 2,
    ExternalSourceProducts = 3,
    ProductSources = 4
}
