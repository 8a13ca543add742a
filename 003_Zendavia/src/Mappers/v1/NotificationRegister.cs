/*
 * Registers a default Mapster mapping from a notification response to the client Notification
 * model.
 */
using Zendavia.Models;
using Zendavia.Shared.Contracts.Notifications;
using Mapster;

namespace Zendavia.Mappers.v1;

public class NotificationRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<NotificationResponse, Notification>();
    }
}
