/*
 * Builds the Mapster configuration: every mapped type pair must be registered explicitly, and
 * every destination member needs a source or an explicit ignore. It then pulls in the IRegister
 * classes of this assembly.
 */
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Dtos.v1.Accounts;
using LormeDor.Domain.Models;
using Mapster;
using System.Reflection;

namespace Zendavia.Mappers;

public static class MapsterConfig
{
    public static TypeAdapterConfig Build()
    {        
        var config = new TypeAdapterConfig
        {
            RequireExplicitMapping = true,
            RequireDestinationMemberSource = true
        };

        config.Default.ShallowCopyForSameType(true);

        config.Default.NameMatchingStrategy(NameMatchingStrategy.Flexible);
        // Scanning runs each IRegister in this assembly, which adds the type-pair registrations
        // the strict settings above demand.
        config.Scan([typeof(MapsterConfig).Assembly]);
        return config;
    }
}
