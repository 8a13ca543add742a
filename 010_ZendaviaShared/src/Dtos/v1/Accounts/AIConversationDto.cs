/*
 * Carries one AI conversation: a required title, an optional premade query id and game search
 * query, and its points, whose list starts empty rather than null.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AIConversationDto : TrackedDtoBase
{
    public long? PremadeKaiQueryId { get; set; }
    public required string Title { get; set; }
    public string? GameSearchQuery { get; set; }

    public List<AIConversationPointDto> AIConversationPoints { get; set; } = new List<AIConversationPointDto>();
}
