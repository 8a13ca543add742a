/*
 * Maps internal navigation messages to analytics event DTOs with Mapster, with a fixed event type
 * and action and page names converted to their analytics forms.
 */
using Zendavia.Analytics;
using Zendavia.InternalMessages.Analytics.Navigation;
using Zendavia.Shared.Dtos.v2.Analytics;
using Mapster;

namespace Zendavia.Mappers.v1.Analytics;

public class NavigationMessageRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // ClientEventId and EventTimestamp are computed each time a message is mapped, so each
        // event gets a fresh Guid and the local time of mapping.
        config.NewConfig<NavigationMessage, PublishAnalyticsEventDto>()
            .Map(dest => dest.ClientEventId, _ => Guid.NewGuid())
            .Map(dest => dest.EventType, _ => "navigation")
            .Map(dest => dest.EventAction, src => src.Action.ToAnalyticsAction())
            .Map(dest => dest.EventTimestamp, src => DateTimeOffset.Now)
            .Map(dest => dest.Properties, src => new Dictionary<string, object>
            {
                { "page_name", src.PageName.ToAnalyticsPageName() },
            });
    }
}
