/*
 * Request, history, response and error shapes for one companion conversation turn. The request
 * carries earlier history entries, and the response returns picks as PlayPickDto. Request and
 * response both carry RequestId and ProfileId.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.v1.Play;

/// <summary>
/// With Disallow, System.Text.Json rejects any JSON property not declared here instead of ignoring
/// it, so a new client field must be added here first.
/// </summary>
[JsonUnmappedMemberHandling(JsonUnmappedMemberHandling.Disallow)]
public sealed record PlayCompanionTurnRequestDto {
    public Guid RequestId { get; init; }
    public Guid ProfileId { get; init; }
    public string Prompt { get; init; } = "";
    public List<PlayCompanionHistoryDto> History { get; init; } = [];
    public long? SelectedProductId { get; init; }
}

[JsonUnmappedMemberHandling(JsonUnmappedMemberHandling.Disallow)]
public sealed record PlayCompanionHistoryDto {
    public string Role { get; init; } = "";
    public string Text { get; init; } = "";
    public List<long> GameIds { get; init; } = [];
}

public sealed record PlayCompanionTurnResponseDto {
    public Guid RequestId { get; init; }
    public Guid ProfileId { get; init; }
    public string CompanionKey { get; init; } = "";
    public string Text { get; init; } = "";
    public List<PlayPickDto> Picks { get; init; } = [];
    /// <summary>
    /// Defaults to "not_requested" when the producer never sets it.
    /// </summary>
    public string RetrievalStatus { get; init; } = "not_requested";
    public int? RemainingToday { get; init; }
}

public sealed record PlayCompanionErrorDto(string Code, int? RemainingToday = null);
