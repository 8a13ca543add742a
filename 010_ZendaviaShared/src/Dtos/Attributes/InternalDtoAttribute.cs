/*
 * Shorthand attribute marking a class as an internal DTO.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.Attributes;

public class InternalDtoAttribute() : DtoUsageAttribute(DtoUsageType.Internal);
