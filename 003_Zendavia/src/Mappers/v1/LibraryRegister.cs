/*
 * Registers plain Mapster mappings from five library DTOs to their client models, one NewConfig
 * each with no custom rules, so members map by Mapster's default name matching.
 */
using Zendavia.Models.Accounts.Library;
using Zendavia.Models.Accounts.Library.Playtime;
using Zendavia.Models.Compatibility;
using Zendavia.Shared.Dtos.v1.Accounts.Library;
using Zendavia.Shared.Dtos.v1.Compatibility;
using Zendavia.Shared.Dtos.v1.Playtime;
using Zendavia.Shared.Dtos.v1.Products;
using Mapster;

namespace Zendavia.Mappers.v1;

/// <summary>
/// Library entitlements, library game details, foreign games, launch information and play sessions.
/// </summary>
public class LibraryRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // Each pair goes one way only, from DTO to model.
        config.NewConfig<LibraryEntitlementDto, LibraryEntitlement>();
        config.NewConfig<LibraryGameDetailDto, LibraryGameDetail>();
        config.NewConfig<StoreForeignGameResponseDto, StoreForeignGameResponse>();
        config.NewConfig<PublicLaunchInformationDto, PublicLaunchInformation>();
        config.NewConfig<PlaySessionDto, PlaySession>();
    }
}
