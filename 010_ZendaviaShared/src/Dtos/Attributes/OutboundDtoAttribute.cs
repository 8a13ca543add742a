/*
 * Shorthand attribute marking a class as an outbound DTO.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.Attributes;

public class OutboundDtoAttribute() : DtoUsageAttribute(DtoUsageType.Outbound);
