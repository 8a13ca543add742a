/*
 * File storage locations across shared, public, private and source-specific areas; numbers are
 * explicit and not grouped, e.g. PublicZendaviaFiles is 11 while the other public locations are 4
 * to 6.
 */
namespace Zendavia.Shared.Domain.Enums.EntityIds;

public enum FileStorageLocationId
{
    SharedZendaviaFiles = 1,
    SharedPartnerAppFiles = 2,
    SharedExternalFiles = 3,
    PublicOrganizationFiles = 4,
    PublicUserFiles = 5,
    PublicProductFiles = 6,
    PrivateOrganizationFiles = 7,
    PrivateUserFiles = 8,
    PrivateProductFiles = 9,
    GameopediaFiles = 10,
    PublicZendaviaFiles = 11,
    ProductBuildFiles = 12,
    ClientAppLogFiles = 13,
    IgdbFiles = 14
}
