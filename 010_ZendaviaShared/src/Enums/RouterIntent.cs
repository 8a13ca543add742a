/*
 * Intent kinds Games and Conversation; Games is value 0, the default.
 */
namespace Zendavia.Shared.Enums;

public enum RouterIntent
{
    Games,
    Conversation
}
