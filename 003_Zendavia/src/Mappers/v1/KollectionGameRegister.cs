/*
 * Registers Mapster mappings for kollection lists, games, kollections and sets between admin,
 * public and featured DTOs and their models. Model-to-request mappings match by name. Mappings
 * from a DTO or response into a model ignore the model members listed, so the mapping leaves those
 * members as they were.
 */
using Zendavia.Models.Admins;
using Zendavia.Models.Kollections;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.GamingEvents;
using Mapster;

namespace Zendavia.Mappers.v1;

public class KollectionGameRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AdminKollectionList, CreateKollectionListDto>();
        config.NewConfig<AdminKollectionList, KollectionListDto>();
        // Variants and VariantString are ignored, so the mapping from a DTO never overwrites them.
        config.NewConfig<AdminKollectionListDto, AdminKollectionList>()
            .Ignore(dest => dest.Variants, dest => dest.VariantString);

        config.NewConfig<KollectionGameDto, AdminKollectionGame>();
        config.NewConfig<AdminKollectionGame, CreateKollectionGameDto>();
        
        config.NewConfig<AdminKollection, AdminKollectionRequest>();
        config.NewConfig<AdminKollectionResponse, AdminKollection>()
            .Ignore(dest => dest.Variants, dest => dest.VariantString);
        
        config.NewConfig<KollectionDto, Kollection>();
        // IsPreviewEnabled, IsActive and InventoryGame are left as the target already has them.
        config.NewConfig<KollectionGameDto, KollectionGame>()
            .Ignore(dest => dest.IsPreviewEnabled, dest => dest.IsActive, dest => dest.InventoryGame);
        
        // Featured DTOs map onto the same models as the full DTOs but skip more members: SortOrder
        // and Variant for kollections, and content and flag members for games.
        config.NewConfig<FeaturedKollectionDto, Kollection>()
            .Ignore(dest => dest.SortOrder, dest=> dest.Variant);
        config.NewConfig<FeaturedKollectionGameDto, KollectionGame>()
            .Ignore(dest => dest.Cover, dest => dest.Description, dest => dest.Sources,
                dest=>dest.Developers, dest => dest.IsPreviewEnabled, dest => dest.IsActive, dest => dest.InventoryGame);
        
        // Description, BannerUrl and BannerColorArgb are left untouched when a set DTO is mapped.
        config.NewConfig<KollectionSetDto, KollectionSet>()
            .Ignore(dest => dest.Description, dest => dest.BannerUrl, dest => dest.BannerColorArgb);
    }
}
