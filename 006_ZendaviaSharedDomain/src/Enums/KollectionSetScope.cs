/*
 * Scope of a Kollection set: Global (1) or Event (2).
 */
namespace Zendavia.Shared.Domain.Enums;

public enum KollectionSetScope
{
    Global = 1,
    Event = 2
}
