namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// The user's prompt that opens a conversation or adds a point to it.
/// </summary>
public class CreateAiConversationPointDto
{
    public required string Prompt { get; set; }
}
