/*
 * Registers Mapster mappings for admin kollection sets in both directions, plus the admin
 * kollection game DTO to its model.
 */
using Zendavia.Models.Admins;
using Zendavia.Models.Admins.KollectionSets;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.GamingEvents;
using Zendavia.Shared.Dtos.v1.Admins.KollectionSets;
using Mapster;

namespace Zendavia.Mappers.v1;

public class KollectionSetRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AdminKollectionSet, AdminKollectionSetRequest>();
            
        // The listed string, new-banner and split date and time members are ignored, so only the
        // other members are copied from the response by matching names.
        config.NewConfig<AdminKollectionSetResponse, AdminKollectionSet>()
            .Ignore(dest => dest.BackgroundColorArgbAsString,
                dest => dest.BannerColorArgbAsString, 
                dest => dest.NewBanner,
                dest => dest.NewBannerFileType, 
                dest => dest.StartDateTime,
                dest => dest.EndDateTime, 
                dest => dest.StartDateDate,
                dest => dest.EndDateDate);

        config.NewConfig<AdminKollectionGameDto, AdminKollectionGame>();
    }
}
