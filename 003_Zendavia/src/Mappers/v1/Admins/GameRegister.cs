/*
 * Registers Mapster mappings between admin game DTOs and models, most of them by matching member
 * names. The two external source mappings rename ProductSourceId to GameSourceId. The mappings
 * from a game summary ignore the target members listed, so those keep their existing values.
 */
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Mapster;
using StoreFeatureGame = Zendavia.Models.Stores.FeatureGame;

namespace Zendavia.Mappers.v1.Admins;

public class GameRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AdminGameDto, AdminGame>();
        config.NewConfig<AdminGameSummaryDto, AdminGameSummary>();
        // The DTOs name the game source ProductSourceId.
        config.NewConfig<AdminExternalGameSourceDto, AdminExternalGameSource>()
            .Map(dest => dest.GameSourceId, src => src.ProductSourceId);
        config.NewConfig<AdminExternalProviderGameSourceDto, AdminExternalProviderGameSource>()
            .Map(dest => dest.GameSourceId, src => src.ProductSourceId);
        // StoreFeatureGame is an alias for the stores model, kept apart from the FeatureGame
        // source type of the same name.
        config.NewConfig<FeatureGame, StoreFeatureGame>();

        config.NewConfig<AdminSuggestedGameDto, AdminSuggestedGame>();
        
        // Runs the other way, model to create DTO, unlike the DTO-to-model mappings around it.
        config.NewConfig<AdminSuggestedGame, CreateSuggestedGameDto>();
        
        config.NewConfig<AdminSuggestedDto, AdminSuggested>();
        // A summary is mapped onto a suggested game with SortOrder, ProductId, ProductSourceId and
        // Game left unset by the mapping.
        config.NewConfig<AdminGameSummaryDto, AdminSuggestedGame>()
            .Ignore(dest => dest.SortOrder, dest => dest.ProductId, dest => dest.ProductSourceId, dest => dest.Game);

        // Background is ignored, so mapping a summary onto a suggested entry never sets it.
        config.NewConfig<AdminGameSummaryDto, AdminSuggested>()
            .Ignore(dest => dest.Background);

    }
}
