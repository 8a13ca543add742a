/*
 * Set scopes Global (1) and Event (2); the value 0 matches neither.
 */
namespace Zendavia.Shared.Enums;

public enum KollectionSetScope
{
    Global = 1,
    Event
}
