/*
 * Tags a DTO as inbound, outbound or internal; Inbound is the default, 0.
 */
namespace Zendavia.Shared.Enums;

public enum DtoUsageType
{
    Inbound,
    Outbound,
    Internal
}
