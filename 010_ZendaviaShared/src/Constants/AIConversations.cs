/*
 * Default text for a conversation's original response. The raw literal strips the indentation that
 * lines up with its closing quotes.
 */
namespace Zendavia.Shared.Constants;

public static class AIConversations
{
    public const string DefaultOriginalResponse = """
                                                  Greetings, traveler. What new gaming adventure shall we uncover today?
                                                  """;
}
