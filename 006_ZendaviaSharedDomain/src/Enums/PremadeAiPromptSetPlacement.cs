/*
 * Where a premade AI prompt set is placed, across hubs, game details and a tab.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PremadeAiPromptSetPlacement
{
    KaiHub = 1,
    PlusHub = 2,
    GameDetails = 3,
    KaiTab = 4
}
