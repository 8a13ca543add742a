/*
 * Describes one point of an AI conversation: its required text, a UserPrompt flag, an optional
 * game search query, a flag for showing game results, attached external resources and game data.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AIConversationPointDto : TrackedDtoBase
{
    public bool UserPrompt { get; set; }
    public required string Text { get; set; }
    public string? GameSearchQuery { get; set; }

    public bool ShowGameResults { get; set; }

    public List<AIConversationPointExternalResourceDto> ExternalResources { get; init; } = new();

    public List<SearchGameDto> Data { get; set; } = new List<SearchGameDto>();
}

/// <summary>
/// An external resource attached to a conversation point; Url is its only required member, and
/// Title and ThumbnailUrl may be null.
/// </summary>
public sealed class AIConversationPointExternalResourceDto
{
    public string? Title { get; init; }
    public required string Url { get; init; }
    public string? ThumbnailUrl { get; init; }
}
