/*
 * Maps Kreator subscriptions both ways between model and DTO. The DTO-to-model direction ignores
 * CreatedAt and UpdatedAt.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Mapster;

namespace Zendavia.Mappers.v1;

public class InventoryKreatorSubscriptionRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // KREATOR SUBSCRIPTION TRANSLATIONS
        config.NewConfig<InventoryKreatorSubscription, InventoryKreatorSubscriptionDto>();
        // The timestamps go out to the DTO but never come back, so mapping a DTO onto a model
        // leaves them unchanged.
        config.NewConfig<InventoryKreatorSubscriptionDto, InventoryKreatorSubscription>()
            .Ignore(dest => dest.CreatedAt)
            .Ignore(dest => dest.UpdatedAt);
    }
}
