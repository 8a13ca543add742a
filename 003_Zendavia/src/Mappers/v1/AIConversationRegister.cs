/*
 * Registers Mapster mappings from conversation, point and external-resource DTOs to their models.
 * Points leave Loading out of the mapping.
 */
using Zendavia.Models.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts;
using Mapster;

namespace Zendavia.Mappers.v1;

public class AIConversationRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // AI CONVERSATION TRANSLATIONS
        config.NewConfig<AIConversationDto, AIConversation>();
        // Loading never comes from the DTO, so it keeps the model's own value.
        config.NewConfig<AIConversationPointDto, AIConversationPoint>()
            .Ignore(dest => dest.Loading);
        config.NewConfig<AIConversationPointExternalResourceDto, AIConversationPointExternalResource>();
    }
}
