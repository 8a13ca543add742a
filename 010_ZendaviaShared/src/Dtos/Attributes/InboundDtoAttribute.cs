/*
 * Shorthand attribute marking a class as an inbound DTO.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.Attributes;

public class InboundDtoAttribute() : DtoUsageAttribute(DtoUsageType.Inbound);
