/*
 * Conversation modes are numbered from 1, so the default value 0 matches no mode.
 */
namespace Zendavia.Shared.Enums;

public enum AIConversationMode
{
    GameDiscovery = 1,
    SpecificGame = 2
}
