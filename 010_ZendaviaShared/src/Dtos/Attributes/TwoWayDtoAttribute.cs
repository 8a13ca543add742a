/*
 * Shorthand marking a class for both inbound and outbound DTO usage.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.Attributes;

public class TwoWayDtoAttribute() : DtoUsageAttribute(DtoUsageType.Inbound, DtoUsageType.Outbound);
